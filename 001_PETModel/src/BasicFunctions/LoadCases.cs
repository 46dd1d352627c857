namespace PET.Model.BasicFunctions
{
    /// <summary>
    /// Load condition slots of the upheaval buckling arrays: 1 = system pressure test, 2 = operation.
    /// </summary>
    public enum LoadCase
    {
        LayConst = 1,
        HydroConst = 2
    }

    /// <summary>
    /// Cover slots of the upheaval buckling arrays: 0 = backfill, 1 = cover.
    /// </summary>
    public enum Cover
    {
        Backfill = 0,
        Cover = 1
    }
}
