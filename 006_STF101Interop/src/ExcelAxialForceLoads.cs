/*
 * Binds the axial force inputs to four consecutive cells, TOP + 9 to TOP + 12, by handing a
 * cell-to-property table to ExcelIO.Map. The input option passes through an enum converter, and
 * the three numbers pass through converters that swap -1 and null.
 */
using MelroVel;
using STF101.Models;
using static STF101.Constants;

namespace STF101.Interop
{
  public class ExcelAxialForceLoads : AxialForceLoads
  {
    private ForceInputOption _previousInputOption;

    public ExcelAxialForceLoads() { }

    public ExcelAxialForceLoads(ExcelIO io)
    {
      // bindings
      var mapper = new Mapper
      {
        {Cell(TOP + 9), "InputOption", enumConverter(typeof(ForceInputOption))},

        {Cell(TOP + 10), "Functional", ToXlValue, FromXlValue },

        {Cell(TOP + 11), "Environmental", ToXlValue, FromXlValue },

        {Cell(TOP + 12), "LoadEffectFactor", ToXlValue, FromXlValue },
      };

      io.Map(this, mapper);
    }

    public override ForceInputOption? InputOption { get; set; }

    public override double? Functional { get; set; }

    public override double? Environmental { get; set; }

    public override double? LoadEffectFactor { get; set; }

    /// <summary>
    /// Matches exactly: -1 becomes null, while -1.0001, 0 and null come back unchanged.
    /// </summary>
    private double? ToXlValue(double? value) // interpret -1 as blank
    => value == -1 ? (double?)null : value;

    /// <summary>
    /// Null becomes -1; any number, including 0 or -1 itself, passes through.
    /// </summary>
    private double? FromXlValue(double? value) // write blanks as -1
    => value == null ? -1 : value;

    // individual cell event handler
    public void OnForceTypeChange(double steelId, double steelOd, double eMod)
    {
    }

    public void ReloadUnits()
    {
    }
  }
}
