/*
 * Plain container of public fields with no behaviour; a new instance starts with both integers at
 * zero and every string null.
 */
namespace PET.Model.DataStructure
{
    public class ComboBoxSettings
    {
        public int Codeversion;
        public int PipeSectionIndex;

        public string ResultType0;
        public string ResultType1;
        public string SoilInputType;
        public string RPVersion;
        public string BoundaryConditions;
        public string BargeReelPacking;
        public string BargeReelPipeStraining;
    }
}
