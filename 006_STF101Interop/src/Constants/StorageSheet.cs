
/*
 * Names the storage worksheet and its global case table range.
 */
namespace STF101.Interop.Constants
{
    public class STORAGESHEET : IExcelNameContainer
    {
        public const string SHNAME = "Storage";
        public const string CASETABLE = "Global_CaseTable";
    }
}
