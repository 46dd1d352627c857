namespace STF101
{
    public enum SafetyClass { Low, Medium, High, BurstHoldTest }

    /// <summary>Steel is C-Mn steel; Stainless is 22Cr/25Cr duplex, which derates from lower temperatures.</summary>
    public enum MaterialClass { Steel, Stainless }

    /// <summary>
    /// The pipeline's state for a check: Operation, Test or Empty choose the internal pressure; the delivery
    /// conditions (as welded ... quenched and tempered) count as empty.
    /// </summary>
    public enum PipelineCondition { AsWeldedOrExpandedOrCold, AnnealedOrNormalized, Quenched, QuenchedAndTempered, Operation, Test, Empty }

    public enum LinerType { None, CRA }

    public enum DiameterType { OutsideDiameterOD, InsideDiameterID, NotApplicable }

    public enum ToleranceType { StandardAPI, Mirror, MirrorCustomized, LaserWeld, LaserWeldCustomized, NotApplicable }

    public enum ManufacturingProcess { ColdExpanded, Other }

    public enum MomentInputOption { Elastic, Plastic }

    public enum StrainInputOption { ReturnStrain, NonReturnStrain }

    /// <summary>Effective axial force, or the apparent (true wall) force from which the effective one is derived.</summary>
    public enum ForceInputOption { Effective, Apparent }

    public enum CaseDataFormat { Envelope, Cases }
}

namespace STF101.Models.Interfaces.InputInterfaces
{
    public interface ISTF101Inputs
    {
    }
}

namespace STF101.Models.Interfaces.ResultInterfaces
{
    public interface ISTF101Results
    {
    }
}
