/*
 * Holds one pipeline section's input record as a flat set of public auto-properties: nullable
 * doubles and nullable longs for quantities, strings for selections and notes, and one
 * non-nullable start position. Almost every nullable property has a ShouldSerialize{Name} method
 * that returns whether a value is set, so a serializer following that naming convention leaves
 * unset entries out of the output. Copy makes an independent duplicate through a shallow clone.
 * IsIdentical compares two records property by property and stops at the first difference. The
 * class stores, copies and compares values only; it validates nothing, derives nothing and keeps
 * no link between related properties.
 */
using System;

namespace PET.Model.DataStructure
{
	/// <summary>
	/// There is no constructor. A new instance starts with KpStart at 0 and every nullable and
	/// string property null, and callers or a deserializer set only the values a calculation needs.
	/// Because nothing is initialised, "not entered" and "entered as zero" stay distinguishable for
	/// every property except KpStart.
	/// </summary>
	public class Profile
	{
		/// <summary>
		/// KpStart is the only numeric property that cannot be null. It always holds a number, 0 by
		/// default, has no ShouldSerialize hook to suppress it, and is the first value IsIdentical
		/// checks. With exact comparison, 12.5 and 12.5000001 already count as different records.
		/// </summary>
		public double KpStart { get; set; }

		///<summary>
		///'Diameter' or 'Thickness Nom.'
		///</summary>
		public string OdIdChoice { get; set; }

		/// <summary>
		/// Diameter is nullable so that "unset" differs from 0. IsIdentical keeps that difference:
		/// null against 0.0 is a mismatch, because a boxed empty nullable equals only null.
		/// </summary>
		public double? Diameter { get; set; }

		/// <summary>
		/// The name follows the ShouldSerialize{Property} pattern, which XmlSerializer and other
		/// .NET serializers find by reflection. Returning false drops Diameter from the output.
		/// Returning true writes it even when the value is 0, so zero and absent survive a save and
		/// reload as different states.
		/// </summary>
		public bool ShouldSerializeDiameter()
		{
			// This is equivalent to Diameter.HasValue, and the same test is repeated for every
			// hooked property below. A hook is found only by its exact name, so renaming a
			// property without renaming its method leaves an ordinary public method that no
			// serializer calls, and the property is then always written.
			if (this.Diameter == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Setting OdIdChoice does not clear Diameter or ThicknessNom, and nothing here requires
		/// that only one of them is set. Both can be non-null, and each is then written and
		/// compared on its own.
		/// </summary>
		public double? ThicknessNom { get; set; }

		/// <summary>
		/// This follows the same rule as the Diameter hook: only null suppresses output, while a
		/// nominal thickness of 0 is written.
		/// </summary>
		public bool ShouldSerializeThicknessNom()
		{
			if (this.ThicknessNom == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The value is a bare number. Its unit lives in the separate ThickFabrUnit string, and
		/// nothing converts between units. A fabrication thickness of 12.7 with 'mm' and 0.5 with
		/// 'in' are therefore different records to IsIdentical, whatever their physical meaning.
		/// </summary>
		public double? ThickFabr { get; set; }

		/// <summary>
		/// When ThickFabr is null, only the number is omitted. ThickFabrUnit has no hook and is
		/// handled by the serializer's own rules for strings.
		/// </summary>
		public bool ShouldSerializeThickFabr()
		{
			if (this.ThickFabr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///'mm' or 'in'
		///</summary>
		public string ThickFabrUnit { get; set; }

		/// <summary>
		/// Like every optional double here, ThickCorr keeps 0 and null apart. A record that has 0
		/// writes the element and fails IsIdentical against a record where ThickCorr was never set.
		/// </summary>
		public double? ThickCorr { get; set; }

		public bool ShouldSerializeThickCorr()
		{
			if (this.ThickCorr == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Ovality is an independent optional value. No other property reads it or is cleared by
		/// it, so setting it to null affects only its own serialization and its own comparison.
		/// </summary>
		public double? Ovality { get; set; }

		/// <summary>
		/// The hook returns the inverse of the null test. For example, Ovality = 0.005 gives true
		/// and is written, while null gives false and is skipped.
		/// </summary>
		public bool ShouldSerializeOvality()
		{
			if (this.Ovality == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// GirthWeldFact is stored exactly as given. The class places no range on it, so a negative
		/// or very large factor is kept, serialized and compared like any other value.
		/// </summary>
		public double? GirthWeldFact { get; set; }

		public bool ShouldSerializeGirthWeldFact()
		{
			if (this.GirthWeldFact == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// MaterialGrade is a string and has no ShouldSerialize method. IsIdentical compares it
		/// only when both records have a grade, so one record with a grade and one without still
		/// match on this field.
		/// </summary>
		public string MaterialGrade { get; set; }

		/// <summary>
		/// SMYS is an optional strength value compared exactly. It has no link to MaterialGrade:
		/// changing the grade string does not update or clear it.
		/// </summary>
		public double? SMYS { get; set; }

		public bool ShouldSerializeSMYS()
		{
			if (this.SMYS == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// SMTS is independent of SMYS. The class does not require it to be set, nor set alongside
		/// SMYS, and each value has its own hook and its own check in IsIdentical.
		/// </summary>
		public double? SMTS { get; set; }

		public bool ShouldSerializeSMTS()
		{
			if (this.SMTS == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// FyTemp and the following FuTemp are separate nullable values. Neither is computed from
		/// SMYS, SMTS or Temperature inside this class.
		/// </summary>
		public double? FyTemp { get; set; }

		public bool ShouldSerializeFyTemp()
		{
			if (this.FyTemp == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// FuTemp is set only by its caller or a deserializer. Its hook writes it only when
		/// present, as with FyTemp.
		/// </summary>
		public double? FuTemp { get; set; }

		public bool ShouldSerializeFuTemp()
		{
			if (this.FuTemp == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Emod, Poiss and SteelMassDensity below each follow the same pattern: optional, written
		/// only when set, and compared exactly.
		/// </summary>
		public double? Emod { get; set; }

		public bool ShouldSerializeEmod()
		{
			if (this.Emod == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// A Poisson-style ratio of 0.3 is stored as given. No range check means 0 or a negative
		/// entry is kept just as readily.
		/// </summary>
		public double? Poiss { get; set; }

		public bool ShouldSerializePoiss()
		{
			if (this.Poiss == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Unset density stays null rather than taking a default. Code that reads SteelMassDensity
		/// has to handle the null case itself.
		/// </summary>
		public double? SteelMassDensity { get; set; }

		public bool ShouldSerializeSteelMassDensity()
		{
			if (this.SteelMassDensity == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Steel temperature expansion coefficient, 1/Kelvin
		/// </summary>
		public double? SteelTempExpansion { get; set; }

		/// <summary>
		/// Any set value is written, however small. For example, a coefficient of 1.17e-5 has
		/// HasValue true and is serialized; only null suppresses it.
		/// </summary>
		public bool ShouldSerializeSteelTempExpansion()
		{
			if (this.SteelTempExpansion == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// AnisFact, HardFact and FabrFact form a run of three independent optional factors, each
		/// with its own null-only hook.
		/// </summary>
		public double? AnisFact { get; set; }

		public bool ShouldSerializeAnisFact()
		{
			if (this.AnisFact == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// A HardFact of 1.0 and a HardFact of null are distinct. The first is serialized and
		/// compared as a number, and the second is omitted and matches only another null.
		/// </summary>
		public double? HardFact { get; set; }

		public bool ShouldSerializeHardFact()
		{
			if (this.HardFact == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// FabrFact is the last of the three factors. IsIdentical checks it just before the SupplU
		/// and Luder strings.
		/// </summary>
		public double? FabrFact { get; set; }

		public bool ShouldSerializeFabrFact()
		{
			if (this.FabrFact == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// SupplU is a string with no hook. In IsIdentical it is compared ordinally and only when
		/// both sides are non-null.
		/// </summary>
		public string SupplU { get; set; }

		/// <summary>
		/// Luder is a string and follows the same one-sided null rule as SupplU, so a null on
		/// either record never causes a mismatch on this field.
		/// </summary>
		public string Luder { get; set; }

		/// <summary>
		/// DesignRefPressure starts the design-pressure group: reference pressure, pressure height,
		/// mass density and the ratio that follows. Each member is optional and independent of the
		/// others.
		/// </summary>
		public double? DesignRefPressure { get; set; }

		public bool ShouldSerializeDesignRefPressure()
		{
			if (this.DesignRefPressure == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// DesignPressHeight can be set without DesignRefPressure. Nothing ties the group together,
		/// so partly filled groups are kept as they are.
		/// </summary>
		public double? DesignPressHeight { get; set; }

		public bool ShouldSerializeDesignPressHeight()
		{
			if (this.DesignPressHeight == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// DesignMassDens is an optional density for the design state. It is separate from
		/// TestMassDens, TemporaryMassDens and the other densities, and none of them is copied into
		/// another.
		/// </summary>
		public double? DesignMassDens { get; set; }

		public bool ShouldSerializeDesignMassDens()
		{
			if (this.DesignMassDens == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// IncDesPresRatio is stored, not computed. The class never derives it from the design
		/// pressures, so it stays whatever the caller last set.
		/// </summary>
		public double? IncDesPresRatio { get; set; }

		public bool ShouldSerializeIncDesPresRatio()
		{
			if (this.IncDesPresRatio == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// TestRefPress starts the test-state group of reference pressure, height and mass density,
		/// which mirrors the design group above with independent values.
		/// </summary>
		public double? TestRefPress { get; set; }

		public bool ShouldSerializeTestRefPress()
		{
			if (this.TestRefPress == null)
				return false;
			else
				return true;
		}

		public double? TestPressHeight { get; set; }

		public bool ShouldSerializeTestPressHeight()
		{
			if (this.TestPressHeight == null)
				return false;
			else
				return true;
		}

		public double? TestMassDens { get; set; }

		public bool ShouldSerializeTestMassDens()
		{
			if (this.TestMassDens == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Depth is optional like the rest. A record with no Depth set omits it on output and
		/// matches only another record with no Depth.
		/// </summary>
		public double? Depth { get; set; }

		public bool ShouldSerializeDepth()
		{
			if (this.Depth == null)
				return false;
			else
				return true;
		}

		///<summary>
		///'Average' or actual seawater density at the location
		///</summary>
		public double? ExtMassDens { get; set; }

		/// <summary>
		/// ExtMassDens is a number, even though its summary names an 'Average' option. The hook can
		/// only test for null; a text choice cannot be stored in this property.
		/// </summary>
		public bool ShouldSerializeExtMassDens()
		{
			if (this.ExtMassDens == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Temperature is separate from ContentTemperature and AnodeTemperature further down. Each
		/// has its own hook and its own comparison.
		/// </summary>
		public double? Temperature { get; set; }

		public bool ShouldSerializeTemperature()
		{
			if (this.Temperature == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// LoadEffFactor is the last single property before the grid of state parameters. It is
		/// optional and compared exactly.
		/// </summary>
		public double? LoadEffFactor { get; set; }

		public bool ShouldSerializeLoadEffFactor()
		{
			if (this.LoadEffFactor == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MfEmpty { get; set; }

		/// <summary>
		/// The 27 state parameters form a three-by-nine grid. The same nine prefixes, Mf, Me, Ma,
		/// Sf, Se, Sa, Ef, Ee and Ea, appear with the suffixes Empty, Design and Test, and each
		/// cell has its own null-only hook.
		/// </summary>
		public bool ShouldSerializeMfEmpty()
		{
			if (this.MfEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MeEmpty { get; set; }

		/// <summary>
		/// Cells in the grid are independent. For example, MeEmpty can be set while MfEmpty is
		/// null, and then only MeEmpty is written.
		/// </summary>
		public bool ShouldSerializeMeEmpty()
		{
			if (this.MeEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MaEmpty { get; set; }

		public bool ShouldSerializeMaEmpty()
		{
			if (this.MaEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SfEmpty { get; set; }

		public bool ShouldSerializeSfEmpty()
		{
			if (this.SfEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SeEmpty { get; set; }

		public bool ShouldSerializeSeEmpty()
		{
			if (this.SeEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SaEmpty { get; set; }

		public bool ShouldSerializeSaEmpty()
		{
			if (this.SaEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EfEmpty { get; set; }

		public bool ShouldSerializeEfEmpty()
		{
			if (this.EfEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EeEmpty { get; set; }

		public bool ShouldSerializeEeEmpty()
		{
			if (this.EeEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EaEmpty { get; set; }

		public bool ShouldSerializeEaEmpty()
		{
			if (this.EaEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MfDesign { get; set; }

		/// <summary>
		/// This hook starts the Design column of the grid. It has the same nine prefixes as the
		/// Empty column, and IsIdentical compares them in the same order as they are declared.
		/// </summary>
		public bool ShouldSerializeMfDesign()
		{
			if (this.MfDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MeDesign { get; set; }

		public bool ShouldSerializeMeDesign()
		{
			if (this.MeDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MaDesign { get; set; }

		public bool ShouldSerializeMaDesign()
		{
			if (this.MaDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SfDesign { get; set; }

		public bool ShouldSerializeSfDesign()
		{
			if (this.SfDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SeDesign { get; set; }

		public bool ShouldSerializeSeDesign()
		{
			if (this.SeDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SaDesign { get; set; }

		public bool ShouldSerializeSaDesign()
		{
			if (this.SaDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EfDesign { get; set; }

		public bool ShouldSerializeEfDesign()
		{
			if (this.EfDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EeDesign { get; set; }

		public bool ShouldSerializeEeDesign()
		{
			if (this.EeDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EaDesign { get; set; }

		public bool ShouldSerializeEaDesign()
		{
			if (this.EaDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MfTest { get; set; }

		/// <summary>
		/// This hook starts the Test column of the grid. After EaTest, the grid ends and the
		/// string-plus-two-longs check groups begin.
		/// </summary>
		public bool ShouldSerializeMfTest()
		{
			if (this.MfTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MeTest { get; set; }

		public bool ShouldSerializeMeTest()
		{
			if (this.MeTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? MaTest { get; set; }

		public bool ShouldSerializeMaTest()
		{
			if (this.MaTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SfTest { get; set; }

		public bool ShouldSerializeSfTest()
		{
			if (this.SfTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SeTest { get; set; }

		public bool ShouldSerializeSeTest()
		{
			if (this.SeTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? SaTest { get; set; }

		public bool ShouldSerializeSaTest()
		{
			if (this.SaTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EfTest { get; set; }

		public bool ShouldSerializeEfTest()
		{
			if (this.EfTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EeTest { get; set; }

		public bool ShouldSerializeEeTest()
		{
			if (this.EeTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// API RP 1111 state parameter
		/// </summary>
		public double? EaTest { get; set; }

		public bool ShouldSerializeEaTest()
		{
			if (this.EaTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// This is the first of several check groups, each a string followed by two long? values
		/// named Corr… and Derate…. The groups are Burst for Design and Test, Collapse and PropBu
		/// for Empty, and LComb for Empty, Design and Test, with a single CondLComb string placed
		/// before the LComb groups.
		/// </summary>
		public string SCBurstDesign { get; set; }

		/// <summary>
		/// CorrBurstDesign is a whole number, not a double, so comparison is exact. For example, 3
		/// against 3 matches and 3 against 4 does not. Null still differs from 0 here, as it does
		/// for the doubles.
		/// </summary>
		public long? CorrBurstDesign { get; set; }

		public bool ShouldSerializeCorrBurstDesign()
		{
			if (this.CorrBurstDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// DerateBurstDesign is a separate long? with its own hook. A group can have its string set
		/// and both numbers null, in which case only the string is subject to serialization.
		/// </summary>
		public long? DerateBurstDesign { get; set; }

		public bool ShouldSerializeDerateBurstDesign()
		{
			if (this.DerateBurstDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The test-state Burst group mirrors the design group: one string with no hook, then two
		/// hooked long? values.
		/// </summary>
		public string SCBurstTest { get; set; }

		public long? CorrBurstTest { get; set; }

		public bool ShouldSerializeCorrBurstTest()
		{
			if (this.CorrBurstTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// When DerateBurstTest is null, its hook returns false and the element is skipped. A value
		/// of 0 is written.
		/// </summary>
		public long? DerateBurstTest { get; set; }

		public bool ShouldSerializeDerateBurstTest()
		{
			if (this.DerateBurstTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// SCCollapseEmpty, with its Corr and Derate values, is the Collapse group, which exists
		/// only for the Empty state.
		/// </summary>
		public string SCCollapseEmpty { get; set; }

		public long? CorrCollapseEmpty { get; set; }

		public bool ShouldSerializeCorrCollapseEmpty()
		{
			if (this.CorrCollapseEmpty == null)
				return false;
			else
				return true;
		}

		public long? DerateCollapseEmpty { get; set; }

		public bool ShouldSerializeDerateCollapseEmpty()
		{
			if (this.DerateCollapseEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The PropBu group has the same shape as the groups above and also exists only for the
		/// Empty state.
		/// </summary>
		public string SCPropBuEmpty { get; set; }

		public long? CorrPropBuEmpty { get; set; }

		public bool ShouldSerializeCorrPropBuEmpty()
		{
			if (this.CorrPropBuEmpty == null)
				return false;
			else
				return true;
		}

		public long? DeratePropBuEmpty { get; set; }

		public bool ShouldSerializeDeratePropBuEmpty()
		{
			if (this.DeratePropBuEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// CondLComb is a lone string, separate from the SCLComb… strings. IsIdentical checks it
		/// just before SCLCombEmpty.
		/// </summary>
		public string CondLComb { get; set; }

		/// <summary>
		/// The LComb groups for Empty, Design and Test begin here. Each has a string and two long?
		/// values, like the other check groups.
		/// </summary>
		public string SCLCombEmpty { get; set; }

		public long? CorrLCombEmpty { get; set; }

		public bool ShouldSerializeCorrLCombEmpty()
		{
			if (this.CorrLCombEmpty == null)
				return false;
			else
				return true;
		}

		public long? DerateLCombEmpty { get; set; }

		public bool ShouldSerializeDerateLCombEmpty()
		{
			if (this.DerateLCombEmpty == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// In the design LComb group, a null string never causes a mismatch in IsIdentical, while a
		/// null number does mismatch against any value.
		/// </summary>
		public string SCLCombDesign { get; set; }

		public long? CorrLCombDesign { get; set; }

		public bool ShouldSerializeCorrLCombDesign()
		{
			if (this.CorrLCombDesign == null)
				return false;
			else
				return true;
		}

		public long? DerateLCombDesign { get; set; }

		public bool ShouldSerializeDerateLCombDesign()
		{
			if (this.DerateLCombDesign == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// SCLCombTest starts the last check group. After its two long? values, the coating
		/// properties begin.
		/// </summary>
		public string SCLCombTest { get; set; }

		public long? CorrLCombTest { get; set; }

		public bool ShouldSerializeCorrLCombTest()
		{
			if (this.CorrLCombTest == null)
				return false;
			else
				return true;
		}

		public long? DerateLCombTest { get; set; }

		public bool ShouldSerializeDerateLCombTest()
		{
			if (this.DerateLCombTest == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Coating data is stored as thickness/density pairs: one internal pair, five numbered
		/// external pairs, and then a concrete pair. Each half of every pair has its own null
		/// check, so a thickness can be written without its density.
		/// </summary>
		public double? ThickIntCoat { get; set; }

		public bool ShouldSerializeThickIntCoat()
		{
			if (this.ThickIntCoat == null)
				return false;
			else
				return true;
		}

		public double? DensIntCoat { get; set; }

		public bool ShouldSerializeDensIntCoat()
		{
			if (this.DensIntCoat == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The inner coating
		/// </summary>
		public double? Thick1ExtCoat { get; set; }

		/// <summary>
		/// The hook tests only Thick1ExtCoat. Dens1ExtCoat is decided by its own method below.
		/// </summary>
		public bool ShouldSerializeThick1ExtCoat()
		{
			if (this.Thick1ExtCoat == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The inner coating
		/// </summary>
		public double? Dens1ExtCoat { get; set; }

		public bool ShouldSerializeDens1ExtCoat()
		{
			if (this.Dens1ExtCoat == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Layers 2 to 5 repeat the layer-1 pattern. The numbering exists only in the names, and
		/// nothing requires layer n to be set before layer n+1, so a record with only layer 3
		/// filled is accepted.
		/// </summary>
		public double? Thick2ExtCoat { get; set; }

		public bool ShouldSerializeThick2ExtCoat()
		{
			if (this.Thick2ExtCoat == null)
				return false;
			else
				return true;
		}

		public double? Dens2ExtCoat { get; set; }

		public bool ShouldSerializeDens2ExtCoat()
		{
			if (this.Dens2ExtCoat == null)
				return false;
			else
				return true;
		}

		public double? Thick3ExtCoat { get; set; }

		public bool ShouldSerializeThick3ExtCoat()
		{
			if (this.Thick3ExtCoat == null)
				return false;
			else
				return true;
		}

		public double? Dens3ExtCoat { get; set; }

		public bool ShouldSerializeDens3ExtCoat()
		{
			if (this.Dens3ExtCoat == null)
				return false;
			else
				return true;
		}

		public double? Thick4ExtCoat { get; set; }

		public bool ShouldSerializeThick4ExtCoat()
		{
			if (this.Thick4ExtCoat == null)
				return false;
			else
				return true;
		}

		public double? Dens4ExtCoat { get; set; }

		public bool ShouldSerializeDens4ExtCoat()
		{
			if (this.Dens4ExtCoat == null)
				return false;
			else
				return true;
		}

		public double? Thick5ExtCoat { get; set; }

		public bool ShouldSerializeThick5ExtCoat()
		{
			if (this.Thick5ExtCoat == null)
				return false;
			else
				return true;
		}

		public double? Dens5ExtCoat { get; set; }

		public bool ShouldSerializeDens5ExtCoat()
		{
			if (this.Dens5ExtCoat == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The concrete pair, ThickConcrete and DensConcrete, closes the coating properties. The
		/// water absorption string comes next.
		/// </summary>
		public double? ThickConcrete { get; set; }

		public bool ShouldSerializeThickConcrete()
		{
			if (this.ThickConcrete == null)
				return false;
			else
				return true;
		}

		public double? DensConcrete { get; set; }

		public bool ShouldSerializeDensConcrete()
		{
			if (this.DensConcrete == null)
				return false;
			else
				return true;
		}

		///<summary>
		///'5%' or '15%'
		///</summary>
		public string WaterAbsPercent { get; set; }
		/// <summary>
		/// The WaterAbsPercent string above is free text and is not checked against its two
		/// documented options. AddWeightDry and AddWeightSubm that follow are independent numbers,
		/// and neither is computed from the other.
		/// </summary>
		public double? AddWeightDry { get; set; }

		public bool ShouldSerializeAddWeightDry()
		{
			if (this.AddWeightDry == null)
				return false;
			else
				return true;
		}

		public double? AddWeightSubm { get; set; }

		public bool ShouldSerializeAddWeightSubm()
		{
			if (this.AddWeightSubm == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// DensFieldCoat is a density on its own, with no matching thickness property in this
		/// class. It is compared and serialized like the other optional doubles.
		/// </summary>
		public double? DensFieldCoat { get; set; }

		public bool ShouldSerializeDensFieldCoat()
		{
			if (this.DensFieldCoat == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// m
		/// </summary>
		public double? LengthJoint { get; set; }

		/// <summary>
		/// When LengthJoint is null, the hook suppresses it. No default length is filled in, so
		/// code that reads it must handle null.
		/// </summary>
		public bool ShouldSerializeLengthJoint()
		{
			if (this.LengthJoint == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// LengthCutback is not constrained relative to LengthJoint. A cutback longer than the
		/// joint is stored as given.
		/// </summary>
		public double? LengthCutback { get; set; }

		public bool ShouldSerializeLengthCutback()
		{
			if (this.LengthCutback == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Mass density
		/// </summary>
		public double? SoilWeight0 { get; set; }

		/// <summary>
		/// The 0-suffixed soil set has a 1-suffixed twin further down. The set here is weight,
		/// cover height, and the uplift coefficients F and B. The two sets are separate properties
		/// with separate hooks and checks, and neither is copied from the other.
		/// </summary>
		public bool ShouldSerializeSoilWeight0()
		{
			if (this.SoilWeight0 == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// CoverHeight0 is optional. Null means the value is absent, while 0 is a stored height of
		/// zero, and the two are treated differently on output and in comparison.
		/// </summary>
		public double? CoverHeight0 { get; set; }

		public bool ShouldSerializeCoverHeight0()
		{
			if (this.CoverHeight0 == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// UpliftCoeffF0 and UpliftCoeffB0 are independent: either can be set alone, and each is
		/// written only when non-null.
		/// </summary>
		public double? UpliftCoeffF0 { get; set; }

		public bool ShouldSerializeUpliftCoeffF0()
		{
			if (this.UpliftCoeffF0 == null)
				return false;
			else
				return true;
		}

		public double? UpliftCoeffB0 { get; set; }

		public bool ShouldSerializeUpliftCoeffB0()
		{
			if (this.UpliftCoeffB0 == null)
				return false;
			else
				return true;
		}
		/// <summary>
		/// Imperfection is a single optional value placed between the soil set and the upheaval
		/// target. It is compared exactly.
		/// </summary>
		public double? Imperfection { get; set; }

		public bool ShouldSerializeImperfection()
		{
			if (this.Imperfection == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Target Utilization
		/// </summary>
		public double? UpheavalTargetURatio { get; set; }

		/// <summary>
		/// UpheavalTargetURatio has a second counterpart, UpheavalTargetURatio2, declared later.
		/// The two are stored and compared independently.
		/// </summary>
		public bool ShouldSerializeUpheavalTargetURatio()
		{
			if (this.UpheavalTargetURatio == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// LayTension is separate from JLayTension further down. Setting one has no effect on the
		/// other.
		/// </summary>
		public double? LayTension { get; set; }

		public bool ShouldSerializeLayTension()
		{
			if (this.LayTension == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Reel Pipe laying stress and strain
		/// </summary>
		public double? ReelDiameter { get; set; }

		/// <summary>
		/// ReelDiameter and ReelWidth are optional reel dimensions, each with its own hook.
		/// </summary>
		public bool ShouldSerializeReelDiameter()
		{
			if (this.ReelDiameter == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// ReelWidth is stored as given. Nothing checks it against ReelDiameter.
		/// </summary>
		public double? ReelWidth { get; set; }

		public bool ShouldSerializeReelWidth()
		{
			if (this.ReelWidth == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Outer diameter
		///</summary>
		public double? HubSize { get; set; }

		/// <summary>
		/// HubSize, AlignerDiameter and MinDiameterBetween are three separate diameter values. The
		/// class does not check them against each other or against Diameter.
		/// </summary>
		public bool ShouldSerializeHubSize()
		{
			if (this.HubSize == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Outer diameter
		///</summary>
		public double? AlignerDiameter { get; set; }

		/// <summary>
		/// AlignerDiameter follows the same rule as HubSize: it is serialized only when set and
		/// compared exactly.
		/// </summary>
		public bool ShouldSerializeAlignerDiameter()
		{
			if (this.AlignerDiameter == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Inner diameter
		///</summary>
		public double? MinDiameterBetween { get; set; }

		/// <summary>
		/// Nothing requires MinDiameterBetween to be smaller than the outer diameters above. Any
		/// value is kept.
		/// </summary>
		public bool ShouldSerializeMinDiameterBetween()
		{
			if (this.MinDiameterBetween == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// GrainSize is an optional soil value, independent of SoilType, ClayShearStrength and the
		/// unit-weight properties.
		/// </summary>
		public double? GrainSize { get; set; }

		public bool ShouldSerializeGrainSize()
		{
			if (this.GrainSize == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Three friction coefficients are kept as separate properties: LateralCoeffFriction and
		/// AxialCoeffFriction here, and HorisontalCoeffFriction later.
		/// </summary>
		public double? LateralCoeffFriction { get; set; }

		public bool ShouldSerializeLateralCoeffFriction()
		{
			if (this.LateralCoeffFriction == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// AxialCoeffFriction is unrelated to the AxialResistanceType string further down. Changing
		/// that string does not clear this value.
		/// </summary>
		public double? AxialCoeffFriction { get; set; }

		public bool ShouldSerializeAxialCoeffFriction()
		{
			if (this.AxialCoeffFriction == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// DragCoeff, LiftCoeff and InertiaCoeff are three optional coefficients that are stored
		/// and compared independently.
		/// </summary>
		public double? DragCoeff { get; set; }

		public bool ShouldSerializeDragCoeff()
		{
			if (this.DragCoeff == null)
				return false;
			else
				return true;
		}

		public double? LiftCoeff { get; set; }

		public bool ShouldSerializeLiftCoeff()
		{
			if (this.LiftCoeff == null)
				return false;
			else
				return true;
		}

		public double? InertiaCoeff { get; set; }

		public bool ShouldSerializeInertiaCoeff()
		{
			if (this.InertiaCoeff == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// CurrRefHeight is one optional height. It is not repeated per return period, unlike the
		/// current velocities that follow.
		/// </summary>
		public double? CurrRefHeight { get; set; }

		public bool ShouldSerializeCurrRefHeight()
		{
			if (this.CurrRefHeight == null)
				return false;
			else
				return true;
		}

		///<summary>
		///1 year event
		///</summary>
		public double? CurrVel001yr { get; set; }

		/// <summary>
		/// Metocean values come in triples for the 1, 10 and 100 year events. The three are
		/// independent, so a record can carry only the 100 year value, and the other two are then
		/// omitted from output.
		/// </summary>
		public bool ShouldSerializeCurrVel001yr()
		{
			if (this.CurrVel001yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///10 year event
		///</summary>
		public double? CurrVel010yr { get; set; }

		public bool ShouldSerializeCurrVel010yr()
		{
			if (this.CurrVel010yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///100 year event
		///</summary>
		public double? CurrVel100yr { get; set; }

		public bool ShouldSerializeCurrVel100yr()
		{
			if (this.CurrVel100yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///1 year event
		///</summary>
		public double? WaveHeight001yr { get; set; }

		/// <summary>
		/// The wave height triple follows the same per-event pattern as the current velocities,
		/// with one hook per event.
		/// </summary>
		public bool ShouldSerializeWaveHeight001yr()
		{
			if (this.WaveHeight001yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///10 year event
		///</summary>
		public double? WaveHeight010yr { get; set; }

		public bool ShouldSerializeWaveHeight010yr()
		{
			if (this.WaveHeight010yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///100 year event
		///</summary>
		public double? WaveHeight100yr { get; set; }

		public bool ShouldSerializeWaveHeight100yr()
		{
			if (this.WaveHeight100yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///1 year event
		///</summary>
		public double? WavePeriod001yr { get; set; }

		/// <summary>
		/// The wave period triple is stored per event. No period is derived from a wave height.
		/// </summary>
		public bool ShouldSerializeWavePeriod001yr()
		{
			if (this.WavePeriod001yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///10 year event
		///</summary>
		public double? WavePeriod010yr { get; set; }

		public bool ShouldSerializeWavePeriod010yr()
		{
			if (this.WavePeriod010yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///100 year event
		///</summary>
		public double? WavePeriod100yr { get; set; }

		public bool ShouldSerializeWavePeriod100yr()
		{
			if (this.WavePeriod100yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///1 year event
		///</summary>
		public double? PeakParam001yr { get; set; }

		/// <summary>
		/// The PeakParam triple is the last per-event triple before the stability inputs. The
		/// current and wave angle triples and the spreading-exponent triple come later.
		/// </summary>
		public bool ShouldSerializePeakParam001yr()
		{
			if (this.PeakParam001yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///10 year event
		///</summary>
		public double? PeakParam010yr { get; set; }

		public bool ShouldSerializePeakParam010yr()
		{
			if (this.PeakParam010yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///100 year event
		///</summary>
		public double? PeakParam100yr { get; set; }

		public bool ShouldSerializePeakParam100yr()
		{
			if (this.PeakParam100yr == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Generalized, Containment and LRFD only
		/// </summary>
		public string StabilityLoadComb { get; set; }

		/// <summary>
		/// In-place and post trawling U.S. Only
		/// </summary>
		public double? StabilityTargetURatio { get; set; }

		/// <summary>
		/// StabilityTargetURatio is a number. It is separate from the StabilityLoadComb string
		/// above it, which has no hook.
		/// </summary>
		public bool ShouldSerializeStabilityTargetURatio()
		{
			if (this.StabilityTargetURatio == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// US Containment and LRFD only
		/// </summary>
		public double? StabilityContentDensity { get; set; }

		/// <summary>
		/// StabilityContentDensity is optional and independent of DesignMassDens, TestMassDens and
		/// ReelingContentDensity.
		/// </summary>
		public bool ShouldSerializeStabilityContentDensity()
		{
			if (this.StabilityContentDensity == null)
				return false;
			else
				return true;
		}

		///<summary>
		///J-lay stress and strain
		///</summary>
		public double? JLayTension { get; set; }

		/// <summary>
		/// JLayTension begins the J-lay values, JLayTension and JLayAngle here, with
		/// JLayTensionerHeight declared further down.
		/// </summary>
		public bool ShouldSerializeJLayTension()
		{
			if (this.JLayTension == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// JLayAngle is stored as given. No unit or range is enforced.
		/// </summary>
		public double? JLayAngle { get; set; }

		public bool ShouldSerializeJLayAngle()
		{
			if (this.JLayAngle == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The current-angle triple pairs by name with the current-velocity triple, but the two
		/// triples are separate properties and either can be set without the other.
		/// </summary>
		public double? CurrAngle001yr { get; set; }

		public bool ShouldSerializeCurrAngle001yr()
		{
			if (this.CurrAngle001yr == null)
				return false;
			else
				return true;
		}

		public double? CurrAngle010yr { get; set; }

		public bool ShouldSerializeCurrAngle010yr()
		{
			if (this.CurrAngle010yr == null)
				return false;
			else
				return true;
		}

		public double? CurrAngle100yr { get; set; }

		public bool ShouldSerializeCurrAngle100yr()
		{
			if (this.CurrAngle100yr == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The wave-angle triple, like the other metocean triples, has one independent value per
		/// return period.
		/// </summary>
		public double? WaveAngle001yr { get; set; }

		public bool ShouldSerializeWaveAngle001yr()
		{
			if (this.WaveAngle001yr == null)
				return false;
			else
				return true;
		}

		public double? WaveAngle010yr { get; set; }

		public bool ShouldSerializeWaveAngle010yr()
		{
			if (this.WaveAngle010yr == null)
				return false;
			else
				return true;
		}

		public double? WaveAngle100yr { get; set; }

		public bool ShouldSerializeWaveAngle100yr()
		{
			if (this.WaveAngle100yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///'[kN/m3] or [kg/m3] or [lb/ft3]
		///</summary>
		public double? SoilWeight1 { get; set; }

		/// <summary>
		/// SoilWeight1 is the twin of SoilWeight0 in the 1-suffixed set. Its summary lists three
		/// possible units, but only the number is stored, so the unit must be known by the caller.
		/// </summary>
		public bool ShouldSerializeSoilWeight1()
		{
			if (this.SoilWeight1 == null)
				return false;
			else
				return true;
		}
		/// <summary>
		/// CoverHeight1 is written only when set, like CoverHeight0, and the two values are
		/// unrelated.
		/// </summary>
		public double? CoverHeight1 { get; set; }

		public bool ShouldSerializeCoverHeight1()
		{
			if (this.CoverHeight1 == null)
				return false;
			else
				return true;
		}
		/// <summary>
		/// UpliftCoeffF1 and UpliftCoeffB1 complete the 1-suffixed set. They are compared right
		/// after SoilWeight1 and CoverHeight1.
		/// </summary>
		public double? UpliftCoeffF1 { get; set; }

		public bool ShouldSerializeUpliftCoeffF1()
		{
			if (this.UpliftCoeffF1 == null)
				return false;
			else
				return true;
		}
		public double? UpliftCoeffB1 { get; set; }

		public bool ShouldSerializeUpliftCoeffB1()
		{
			if (this.UpliftCoeffB1 == null)
				return false;
			else
				return true;
		}
		/// <summary>
		/// Generalized and LRFD
		/// </summary>
		public string StabilityLoadComb0 { get; set; }

		/// <summary>
		/// Generalized and LRFD
		/// </summary>
		public string StabilityLoadComb1 { get; set; }

		/// <summary>
		/// The density of the reeling medium in during the reeling operation.
		/// </summary>
		public double? ReelingContentDensity { get; set; }

		/// <summary>
		/// ReelingContentDensity and ReelingVesselCapacity are stored only. Nothing in the class
		/// combines them.
		/// </summary>
		public bool ShouldSerializeReelingContentDensity()
		{
			if (this.ReelingContentDensity == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The operational fluid volume in the vessel during the process of reeling.
		/// </summary>
		public double? ReelingVesselCapacity { get; set; }

		/// <summary>
		/// ReelingVesselCapacity is omitted when null. 0 is written as a real value.
		/// </summary>
		public bool ShouldSerializeReelingVesselCapacity()
		{
			if (this.ReelingVesselCapacity == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Gap Height and Trench Depth
		///</summary>
		public double? FreeSpanGapHeight { get; set; }

		/// <summary>
		/// FreeSpanGapHeight and FreeSpanTrenchDepth are separate optional values with separate
		/// hooks.
		/// </summary>
		public bool ShouldSerializeFreeSpanGapHeight()
		{
			if (this.FreeSpanGapHeight == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// FreeSpanTrenchDepth is not checked against Depth or FreeSpanGapHeight.
		/// </summary>
		public double? FreeSpanTrenchDepth { get; set; }

		public bool ShouldSerializeFreeSpanTrenchDepth()
		{
			if (this.FreeSpanTrenchDepth == null)
				return false;
			else
				return true;
		}

		///<summary>
		/// S-lay stress and strain
		///</summary>
		public double? SLayAngle { get; set; }

		/// <summary>
		/// The S-lay values start here with SLayAngle and StingerRadius. SLaySlightInclination and
		/// SLayStingerHeight are declared further down.
		/// </summary>
		public bool ShouldSerializeSLayAngle()
		{
			if (this.SLayAngle == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// StingerRadius is optional and stored as given.
		/// </summary>
		public double? StingerRadius { get; set; }

		public bool ShouldSerializeStingerRadius()
		{
			if (this.StingerRadius == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// SlightInclination is a separate property from SLaySlightInclination declared later. Both
		/// are kept, serialized and compared, and neither mirrors the other.
		/// </summary>
		public double? SlightInclination { get; set; }

		public bool ShouldSerializeSlightInclination()
		{
			if (this.SlightInclination == null)
				return false;
			else
				return true;
		}

		///<summary>
		///HPHT Summary Installation
		///</summary>
		public double? URatio1 { get; set; }

		/// <summary>
		/// URatio1 to URatio8 and TReq1 to TReq8 are numbered slots, not an array. Each is its own
		/// property with its own null check and its own comparison, so adding a ninth slot means
		/// adding a property, a hook and an IsIdentical check.
		/// </summary>
		public bool ShouldSerializeURatio1()
		{
			if (this.URatio1 == null)
				return false;
			else
				return true;
		}

		public double? URatio2 { get; set; }

		public bool ShouldSerializeURatio2()
		{
			if (this.URatio2 == null)
				return false;
			else
				return true;
		}

		public double? URatio3 { get; set; }

		public bool ShouldSerializeURatio3()
		{
			if (this.URatio3 == null)
				return false;
			else
				return true;
		}

		public double? URatio4 { get; set; }

		public bool ShouldSerializeURatio4()
		{
			if (this.URatio4 == null)
				return false;
			else
				return true;
		}

		public double? URatio5 { get; set; }

		public bool ShouldSerializeURatio5()
		{
			if (this.URatio5 == null)
				return false;
			else
				return true;
		}

		public double? URatio6 { get; set; }

		public bool ShouldSerializeURatio6()
		{
			if (this.URatio6 == null)
				return false;
			else
				return true;
		}

		public double? URatio7 { get; set; }

		public bool ShouldSerializeURatio7()
		{
			if (this.URatio7 == null)
				return false;
			else
				return true;
		}

		public double? URatio8 { get; set; }

		public bool ShouldSerializeURatio8()
		{
			if (this.URatio8 == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// TReq1 starts the second run of eight numbered slots, which follows the same
		/// one-property-per-slot pattern as the URatio values.
		/// </summary>
		public double? TReq1 { get; set; }

		public bool ShouldSerializeTReq1()
		{
			if (this.TReq1 == null)
				return false;
			else
				return true;
		}

		public double? TReq2 { get; set; }

		public bool ShouldSerializeTReq2()
		{
			if (this.TReq2 == null)
				return false;
			else
				return true;
		}

		public double? TReq3 { get; set; }

		public bool ShouldSerializeTReq3()
		{
			if (this.TReq3 == null)
				return false;
			else
				return true;
		}

		public double? TReq4 { get; set; }

		public bool ShouldSerializeTReq4()
		{
			if (this.TReq4 == null)
				return false;
			else
				return true;
		}

		public double? TReq5 { get; set; }

		public bool ShouldSerializeTReq5()
		{
			if (this.TReq5 == null)
				return false;
			else
				return true;
		}

		public double? TReq6 { get; set; }

		public bool ShouldSerializeTReq6()
		{
			if (this.TReq6 == null)
				return false;
			else
				return true;
		}

		public double? TReq7 { get; set; }

		public bool ShouldSerializeTReq7()
		{
			if (this.TReq7 == null)
				return false;
			else
				return true;
		}

		public double? TReq8 { get; set; }

		public bool ShouldSerializeTReq8()
		{
			if (this.TReq8 == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Expansion friction coefficient
		///</summary>
		public double? HorisontalCoeffFriction { get; set; }

		/// <summary>
		/// The spelling Horisontal is part of the property name. Any serialized name taken from the
		/// property name follows it, and this hook must keep the same spelling to be found.
		/// </summary>
		public bool ShouldSerializeHorisontalCoeffFriction()
		{
			if (this.HorisontalCoeffFriction == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Target lateral utilization, non- buckle initiation
		///</summary>
		public double? StabilityTargetURatioLat2 { get; set; }

		/// <summary>
		/// StabilityTargetURatioLat2 and StabilityTargetURatioVert are separate from
		/// StabilityTargetURatio. Each has its own null check.
		/// </summary>
		public bool ShouldSerializeStabilityTargetURatioLat2()
		{
			if (this.StabilityTargetURatioLat2 == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Target vertical utilization
		///</summary>
		public double? StabilityTargetURatioVert { get; set; }

		public bool ShouldSerializeStabilityTargetURatioVert()
		{
			if (this.StabilityTargetURatioVert == null)
				return false;
			else
				return true;
		}

		///<summary>
		///J-lay stress and strain
		///</summary>
		public double? JLayTensionerHeight { get; set; }

		/// <summary>
		/// JLayTensionerHeight is declared apart from the other J-lay values but behaves the same:
		/// optional and compared exactly.
		/// </summary>
		public bool ShouldSerializeJLayTensionerHeight()
		{
			if (this.JLayTensionerHeight == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// SLaySlightInclination is independent of SlightInclination. A record can hold different
		/// values in the two.
		/// </summary>
		public double? SLaySlightInclination { get; set; }

		public bool ShouldSerializeSLaySlightInclination()
		{
			if (this.SLaySlightInclination == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Input: User Input
		///</summary>
		public double? SLayStingerHeight { get; set; }

		public bool ShouldSerializeSLayStingerHeight()
		{
			if (this.SLayStingerHeight == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Generalized, Containment and LRFD only
		///</summary>
		public string AxialResistanceType { get; set; }
		/// <summary>
		/// The AxialResistanceType string above has no hook. The SpreadingExponent triple that
		/// follows stores one value per return period, like the other metocean triples.
		/// </summary>
		public double? SpreadingExponent001yr { get; set; }

		public bool ShouldSerializeSpreadingExponent001yr()
		{
			if (this.SpreadingExponent001yr == null)
				return false;
			else
				return true;
		}

		public double? SpreadingExponent010yr { get; set; }

		public bool ShouldSerializeSpreadingExponent010yr()
		{
			if (this.SpreadingExponent010yr == null)
				return false;
			else
				return true;
		}

		public double? SpreadingExponent100yr { get; set; }

		public bool ShouldSerializeSpreadingExponent100yr()
		{
			if (this.SpreadingExponent100yr == null)
				return false;
			else
				return true;
		}

		///<summary>
		///Clay, Limestone, Sand
		///</summary>
		public string SoilType { get; set; }

		/// <summary>
		/// Only if clay is selected
		/// </summary>
		public double? ClayShearStrength { get; set; }

		/// <summary>
		/// ClayShearStrength is independent of SoilType. Changing SoilType to another soil does not
		/// clear this value, so it is still serialized and compared.
		/// </summary>
		public bool ShouldSerializeClayShearStrength()
		{
			if (this.ClayShearStrength == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// PipeSectionName is a free-text label. It takes part in IsIdentical only when both
		/// records have one.
		/// </summary>
		public string PipeSectionName { get; set; }

		/// <summary>
		/// Unlike KpStart, KPEnd is nullable and skipped when unset. The different capitalisation
		/// of KP is part of the name a serializer sees.
		/// </summary>
		public double? KPEnd { get; set; }

		public bool ShouldSerializeKPEnd()
		{
			if (this.KPEnd == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// UpheavalTargetURatio2 is independent of UpheavalTargetURatio. Either can be set alone.
		/// </summary>
		public double? UpheavalTargetURatio2 { get; set; }

		public bool ShouldSerializeUpheavalTargetURatio2()
		{
			if (this.UpheavalTargetURatio2 == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// SubmergedUnitSoilWeight, BottomRoughness and DryUnitSoilWeight are saved when set.
		/// </summary>
		public double? SubmergedUnitSoilWeight { get; set; }

		/// <summary>
		/// This hook covers only SubmergedUnitSoilWeight. BottomRoughness and DryUnitSoilWeight
		/// have their own hooks below.
		/// </summary>
		public bool ShouldSerializeSubmergedUnitSoilWeight()
		{
			if (this.SubmergedUnitSoilWeight == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// BottomRoughness is optional. In IsIdentical it is checked after the notes rather than in
		/// declaration order.
		/// </summary>
		public double? BottomRoughness { get; set; }

		public bool ShouldSerializeBottomRoughness()
		{
			if (this.BottomRoughness == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Only if calculating for upheaval between second anchor and the end of bottom section
		/// </summary>
		public double? DryUnitSoilWeight { get; set; }

		/// <summary>
		/// When DryUnitSoilWeight is null, its hook returns false.
		/// </summary>
		public bool ShouldSerializeDryUnitSoilWeight()
		{
			if (this.DryUnitSoilWeight == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// t_storm and gamma have no ShouldSerialize method, so XmlSerializer writes them even when
		/// they are null.
		/// </summary>
		public double? t_storm { get; set; }

		/// <summary>
		/// gamma is compared near the end of IsIdentical together with t_storm. Null on one side
		/// and a value on the other makes the records differ.
		/// </summary>
		public double? gamma { get; set; }

		/// <summary>
		/// Only for allowable span calculations
		/// </summary>
		public string BoundaryLayer { get; set; }

		/// <summary>
		/// Especially in water injection
		/// </summary>
		public double? TemporaryMassDens { get; set; }

		/// <summary>
		/// TemporaryMassDens is one more independent density, compared exactly and written only
		/// when set.
		/// </summary>
		public bool ShouldSerializeTemporaryMassDens()
		{
			if (this.TemporaryMassDens == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Backfill and Cover are strings with no hooks. Each follows the one-sided null rule in
		/// IsIdentical.
		/// </summary>
		public string Backfill { get; set; }

		public string Cover { get; set; }

		/// <summary>
		/// AnodeMaterial is a string label. The anode dimensions that follow are optional numbers
		/// with hooks.
		/// </summary>
		public string AnodeMaterial { get; set; }

		/// <summary>
		/// The anode dimensions are stored as given. Nothing checks AnodeInnerDiameter against
		/// Diameter or the coating thicknesses.
		/// </summary>
		public double? AnodeLength { get; set; }

		public bool ShouldSerializeAnodeLength()
		{
			if (this.AnodeLength == null)
				return false;
			else
				return true;
		}

		public double? AnodeThickness { get; set; }

		public bool ShouldSerializeAnodeThickness()
		{
			if (this.AnodeThickness == null)
				return false;
			else
				return true;
		}

		public double? AnodeInnerDiameter { get; set; }

		public bool ShouldSerializeAnodeInnerDiameter()
		{
			if (this.AnodeInnerDiameter == null)
				return false;
			else
				return true;
		}

		public double? AnodeAirgap { get; set; }

		public bool ShouldSerializeAnodeAirgap()
		{
			if (this.AnodeAirgap == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// DesignLife is optional and not used by any calculation in this class.
		/// </summary>
		public double? DesignLife { get; set; }

		public bool ShouldSerializeDesignLife()
		{
			if (this.DesignLife == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The coating breakdown coefficients come as two a/b pairs, LP and FJ. The class only
		/// stores them and applies no formula to them.
		/// </summary>
		public double? CoatingBreakDown_LP_a { get; set; }

		public bool ShouldSerializeCoatingBreakDown_LP_a()
		{
			if (this.CoatingBreakDown_LP_a == null)
				return false;
			else
				return true;
		}

		public double? CoatingBreakDown_LP_b { get; set; }

		public bool ShouldSerializeCoatingBreakDown_LP_b()
		{
			if (this.CoatingBreakDown_LP_b == null)
				return false;
			else
				return true;
		}

		public double? CoatingBreakDown_FJ_a { get; set; }

		public bool ShouldSerializeCoatingBreakDown_FJ_a()
		{
			if (this.CoatingBreakDown_FJ_a == null)
				return false;
			else
				return true;
		}

		public double? CoatingBreakDown_FJ_b { get; set; }

		public bool ShouldSerializeCoatingBreakDown_FJ_b()
		{
			if (this.CoatingBreakDown_FJ_b == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Buried or Exposed
		/// </summary>
		public string Buried { get; set; }

		/// <summary>
		/// ContentTemperature, AnodeTemperature and ElectroChemicalCapacity are three independent
		/// optional values.
		/// </summary>
		public double? ContentTemperature { get; set; }

		public bool ShouldSerializeContentTemperature()
		{
			if (this.ContentTemperature == null)
				return false;
			else
				return true;
		}

		public double? AnodeTemperature { get; set; }

		public bool ShouldSerializeAnodeTemperature()
		{
			if (this.AnodeTemperature == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// ElectroChemicalCapacity is written only when set.
		/// </summary>
		public double? ElectroChemicalCapacity { get; set; }

		public bool ShouldSerializeElectroChemicalCapacity()
		{
			if (this.ElectroChemicalCapacity == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The BALength/BASMYS values come as three numbered pairs. The numbering exists only in
		/// the names, so pair 2 can be set without pair 1.
		/// </summary>
		public double? BALength1 { get; set; }

		public bool ShouldSerializeBALength1()
		{
			if (this.BALength1 == null)
				return false;
			else
				return true;
		}

		public double? BASMYS1 { get; set; }

		public bool ShouldSerializeBASMYS1()
		{
			if (this.BASMYS1 == null)
				return false;
			else
				return true;
		}

		public double? BALength2 { get; set; }

		public bool ShouldSerializeBALength2()
		{
			if (this.BALength2 == null)
				return false;
			else
				return true;
		}

		public double? BASMYS2 { get; set; }

		public bool ShouldSerializeBASMYS2()
		{
			if (this.BASMYS2 == null)
				return false;
			else
				return true;
		}

		public double? BALength3 { get; set; }

		public bool ShouldSerializeBALength3()
		{
			if (this.BALength3 == null)
				return false;
			else
				return true;
		}

		public double? BASMYS3 { get; set; }

		public bool ShouldSerializeBASMYS3()
		{
			if (this.BASMYS3 == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Notes is free text. It takes part in IsIdentical, so a change in notes alone makes two
		/// records differ, unless one of the two notes is null.
		/// </summary>
		public string Notes { get; set; }

		/// <summary>
		/// NotesMemo follows the same one-sided null rule as Notes.
		/// </summary>
		public string NotesMemo { get; set; }

		/// <summary>
		/// MemberwiseClone copies every backing field. All properties are double, double?, long? or
		/// immutable strings, so the copy shares nothing that a change to either instance could
		/// reach. For example, setting copy.Diameter = 0.6 leaves the source unchanged. A
		/// reference-type property added later would be shared by both instances.
		/// </summary>
		public Profile Copy()
		{
			// The cast is needed because MemberwiseClone returns object. The runtime type is
			// always Profile here.
			return (Profile)this.MemberwiseClone();
		}

		/// <summary>
		/// The method runs a chain of early-return checks and returns true only if none of them
		/// fails. Numbers use Equals, so null matches only null and NaN matches NaN. Strings are
		/// compared ordinally and case-sensitively, but only when both are non-null. A null input
		/// throws NullReferenceException at the first access. Each property declared above is
		/// checked once, so a new property must be added here by hand or differences in it go
		/// unnoticed.
		/// </summary>
		public bool IsIdentical(Profile input)
		{
			// double.Equals is used rather than ==. The two agree except that NaN.Equals(NaN) is
			// true, so two records whose KpStart is NaN still match.
			if (!this.KpStart.Equals(input.KpStart))
			{
				return false;
			}

			// The both-non-null guard means 'Diameter' against 'Thickness Nom.' returns false, but
			// 'Diameter' against null skips the check. A missing choice on either side therefore
			// never causes a mismatch.
			if (this.OdIdChoice != null && input.OdIdChoice != null)
			{
				// string.Equals(string) is ordinal and case-sensitive, so 'diameter' and
				// 'Diameter' count as different.
				if (!this.OdIdChoice.Equals(input.OdIdChoice))
				{
					return false;
				}
			}


			// Nullable<double>.Equals takes an object, and input.Diameter is boxed, to null when
			// unset. Traced cases: 0.5 against 0.5 matches; 0.5 against null compares to a boxed
			// null, is false, and returns false; null against null has HasValue false and a null
			// argument, so it matches.
			if (!this.Diameter.Equals(input.Diameter))
			{
				return false;
			}

			if (!this.ThicknessNom.Equals(input.ThicknessNom))
			{
				return false;
			}

			if (!this.ThickFabr.Equals(input.ThickFabr))
			{
				return false;
			}

			// ThickFabrUnit follows the same one-sided rule. Combined with the number check above,
			// 12.7 with 'mm' against 12.7 with null passes both fields.
			if (this.ThickFabrUnit != null && input.ThickFabrUnit != null)
			{
				if (!this.ThickFabrUnit.Equals(input.ThickFabrUnit))
				{
					return false;
				}
			}


			// The exact numeric checks resume here. A tiny difference such as 2.0 against
			// 2.0000001 is enough to return false.
			if (!this.ThickCorr.Equals(input.ThickCorr))
			{
				return false;
			}

			if (!this.Ovality.Equals(input.Ovality))
			{
				return false;
			}

			if (!this.GirthWeldFact.Equals(input.GirthWeldFact))
			{
				return false;
			}

			// MaterialGrade is checked like the other strings. 'X65' against 'x65' differs, while
			// 'X65' against null passes.
			if (this.MaterialGrade != null && input.MaterialGrade != null)
			{
				if (!this.MaterialGrade.Equals(input.MaterialGrade))
				{
					return false;
				}
			}


			// The numeric checks are independent of each other. Reordering them changes only which
			// difference is found first, never the final result.
			if (!this.SMYS.Equals(input.SMYS))
			{
				return false;
			}

			if (!this.SMTS.Equals(input.SMTS))
			{
				return false;
			}

			if (!this.FyTemp.Equals(input.FyTemp))
			{
				return false;
			}

			if (!this.FuTemp.Equals(input.FuTemp))
			{
				return false;
			}

			if (!this.Emod.Equals(input.Emod))
			{
				return false;
			}

			if (!this.Poiss.Equals(input.Poiss))
			{
				return false;
			}

			// A density that is set on one record and unset on the other returns false, even if
			// the set value is 0.
			if (!this.SteelMassDensity.Equals(input.SteelMassDensity))
			{
				return false;
			}

			if (!this.SteelTempExpansion.Equals(input.SteelTempExpansion))
			{
				return false;
			}

			if (!this.AnisFact.Equals(input.AnisFact))
			{
				return false;
			}

			if (!this.HardFact.Equals(input.HardFact))
			{
				return false;
			}

			if (!this.FabrFact.Equals(input.FabrFact))
			{
				return false;
			}

			// SupplU and Luder are checked back to back, each with the both-non-null guard.
			if (this.SupplU != null && input.SupplU != null)
			{
				if (!this.SupplU.Equals(input.SupplU))
				{
					return false;
				}
			}


			if (this.Luder != null && input.Luder != null)
			{
				if (!this.Luder.Equals(input.Luder))
				{
					return false;
				}
			}


			// The design-pressure group is compared member by member, so a partly filled group
			// matches only an equally filled one.
			if (!this.DesignRefPressure.Equals(input.DesignRefPressure))
			{
				return false;
			}

			if (!this.DesignPressHeight.Equals(input.DesignPressHeight))
			{
				return false;
			}

			if (!this.DesignMassDens.Equals(input.DesignMassDens))
			{
				return false;
			}

			if (!this.IncDesPresRatio.Equals(input.IncDesPresRatio))
			{
				return false;
			}

			if (!this.TestRefPress.Equals(input.TestRefPress))
			{
				return false;
			}

			if (!this.TestPressHeight.Equals(input.TestPressHeight))
			{
				return false;
			}

			if (!this.TestMassDens.Equals(input.TestMassDens))
			{
				return false;
			}

			if (!this.Depth.Equals(input.Depth))
			{
				return false;
			}

			if (!this.ExtMassDens.Equals(input.ExtMassDens))
			{
				return false;
			}

			if (!this.Temperature.Equals(input.Temperature))
			{
				return false;
			}

			if (!this.LoadEffFactor.Equals(input.LoadEffFactor))
			{
				return false;
			}

			// The 27 state parameters are checked in grid order: Empty, then Design, then Test,
			// each from Mf to Ea.
			if (!this.MfEmpty.Equals(input.MfEmpty))
			{
				return false;
			}

			if (!this.MeEmpty.Equals(input.MeEmpty))
			{
				return false;
			}

			if (!this.MaEmpty.Equals(input.MaEmpty))
			{
				return false;
			}

			if (!this.SfEmpty.Equals(input.SfEmpty))
			{
				return false;
			}

			if (!this.SeEmpty.Equals(input.SeEmpty))
			{
				return false;
			}

			if (!this.SaEmpty.Equals(input.SaEmpty))
			{
				return false;
			}

			if (!this.EfEmpty.Equals(input.EfEmpty))
			{
				return false;
			}

			if (!this.EeEmpty.Equals(input.EeEmpty))
			{
				return false;
			}

			if (!this.EaEmpty.Equals(input.EaEmpty))
			{
				return false;
			}

			// This check starts the Design column of the grid. The prefixes are compared in the
			// same order as in the Empty column.
			if (!this.MfDesign.Equals(input.MfDesign))
			{
				return false;
			}

			if (!this.MeDesign.Equals(input.MeDesign))
			{
				return false;
			}

			if (!this.MaDesign.Equals(input.MaDesign))
			{
				return false;
			}

			if (!this.SfDesign.Equals(input.SfDesign))
			{
				return false;
			}

			if (!this.SeDesign.Equals(input.SeDesign))
			{
				return false;
			}

			if (!this.SaDesign.Equals(input.SaDesign))
			{
				return false;
			}

			if (!this.EfDesign.Equals(input.EfDesign))
			{
				return false;
			}

			if (!this.EeDesign.Equals(input.EeDesign))
			{
				return false;
			}

			if (!this.EaDesign.Equals(input.EaDesign))
			{
				return false;
			}

			// This check starts the Test column. It is the last column of the grid before the
			// check groups.
			if (!this.MfTest.Equals(input.MfTest))
			{
				return false;
			}

			if (!this.MeTest.Equals(input.MeTest))
			{
				return false;
			}

			if (!this.MaTest.Equals(input.MaTest))
			{
				return false;
			}

			if (!this.SfTest.Equals(input.SfTest))
			{
				return false;
			}

			if (!this.SeTest.Equals(input.SeTest))
			{
				return false;
			}

			if (!this.SaTest.Equals(input.SaTest))
			{
				return false;
			}

			if (!this.EfTest.Equals(input.EfTest))
			{
				return false;
			}

			if (!this.EeTest.Equals(input.EeTest))
			{
				return false;
			}

			if (!this.EaTest.Equals(input.EaTest))
			{
				return false;
			}

			// The check group string is guarded like the other strings, while its two long? values
			// below are compared even when null.
			if (this.SCBurstDesign != null && input.SCBurstDesign != null)
			{
				if (!this.SCBurstDesign.Equals(input.SCBurstDesign))
				{
					return false;
				}
			}


			// long?.Equals behaves like the double? case. For example, 3 against 3 matches, 3
			// against null does not, and null against null matches.
			if (!this.CorrBurstDesign.Equals(input.CorrBurstDesign))
			{
				return false;
			}

			if (!this.DerateBurstDesign.Equals(input.DerateBurstDesign))
			{
				return false;
			}

			if (this.SCBurstTest != null && input.SCBurstTest != null)
			{
				if (!this.SCBurstTest.Equals(input.SCBurstTest))
				{
					return false;
				}
			}


			if (!this.CorrBurstTest.Equals(input.CorrBurstTest))
			{
				return false;
			}

			if (!this.DerateBurstTest.Equals(input.DerateBurstTest))
			{
				return false;
			}

			// The Collapse and PropBu groups follow the same string-then-two-numbers pattern.
			if (this.SCCollapseEmpty != null && input.SCCollapseEmpty != null)
			{
				if (!this.SCCollapseEmpty.Equals(input.SCCollapseEmpty))
				{
					return false;
				}
			}


			if (!this.CorrCollapseEmpty.Equals(input.CorrCollapseEmpty))
			{
				return false;
			}

			if (!this.DerateCollapseEmpty.Equals(input.DerateCollapseEmpty))
			{
				return false;
			}

			if (this.SCPropBuEmpty != null && input.SCPropBuEmpty != null)
			{
				if (!this.SCPropBuEmpty.Equals(input.SCPropBuEmpty))
				{
					return false;
				}
			}


			if (!this.CorrPropBuEmpty.Equals(input.CorrPropBuEmpty))
			{
				return false;
			}

			if (!this.DeratePropBuEmpty.Equals(input.DeratePropBuEmpty))
			{
				return false;
			}

			// CondLComb is compared before the first LComb group string.
			if (this.CondLComb != null && input.CondLComb != null)
			{
				if (!this.CondLComb.Equals(input.CondLComb))
				{
					return false;
				}
			}


			// The LComb groups for Empty, Design and Test are checked in turn. In each, the string
			// can be skipped, but the numbers cannot.
			if (this.SCLCombEmpty != null && input.SCLCombEmpty != null)
			{
				if (!this.SCLCombEmpty.Equals(input.SCLCombEmpty))
				{
					return false;
				}
			}


			if (!this.CorrLCombEmpty.Equals(input.CorrLCombEmpty))
			{
				return false;
			}

			if (!this.DerateLCombEmpty.Equals(input.DerateLCombEmpty))
			{
				return false;
			}

			if (this.SCLCombDesign != null && input.SCLCombDesign != null)
			{
				if (!this.SCLCombDesign.Equals(input.SCLCombDesign))
				{
					return false;
				}
			}


			if (!this.CorrLCombDesign.Equals(input.CorrLCombDesign))
			{
				return false;
			}

			if (!this.DerateLCombDesign.Equals(input.DerateLCombDesign))
			{
				return false;
			}

			if (this.SCLCombTest != null && input.SCLCombTest != null)
			{
				if (!this.SCLCombTest.Equals(input.SCLCombTest))
				{
					return false;
				}
			}


			if (!this.CorrLCombTest.Equals(input.CorrLCombTest))
			{
				return false;
			}

			if (!this.DerateLCombTest.Equals(input.DerateLCombTest))
			{
				return false;
			}

			// Coating pairs are compared thickness first, then density, internal coating before
			// the five external layers.
			if (!this.ThickIntCoat.Equals(input.ThickIntCoat))
			{
				return false;
			}

			if (!this.DensIntCoat.Equals(input.DensIntCoat))
			{
				return false;
			}

			// The layers are compared by number. Two records with the same layers stored under
			// different numbers differ.
			if (!this.Thick1ExtCoat.Equals(input.Thick1ExtCoat))
			{
				return false;
			}

			if (!this.Dens1ExtCoat.Equals(input.Dens1ExtCoat))
			{
				return false;
			}

			if (!this.Thick2ExtCoat.Equals(input.Thick2ExtCoat))
			{
				return false;
			}

			if (!this.Dens2ExtCoat.Equals(input.Dens2ExtCoat))
			{
				return false;
			}

			if (!this.Thick3ExtCoat.Equals(input.Thick3ExtCoat))
			{
				return false;
			}

			if (!this.Dens3ExtCoat.Equals(input.Dens3ExtCoat))
			{
				return false;
			}

			if (!this.Thick4ExtCoat.Equals(input.Thick4ExtCoat))
			{
				return false;
			}

			if (!this.Dens4ExtCoat.Equals(input.Dens4ExtCoat))
			{
				return false;
			}

			if (!this.Thick5ExtCoat.Equals(input.Thick5ExtCoat))
			{
				return false;
			}

			if (!this.Dens5ExtCoat.Equals(input.Dens5ExtCoat))
			{
				return false;
			}

			if (!this.ThickConcrete.Equals(input.ThickConcrete))
			{
				return false;
			}

			if (!this.DensConcrete.Equals(input.DensConcrete))
			{
				return false;
			}

			// WaterAbsPercent is compared exactly. '5%' against '15%' returns false, and so does
			// '5%' against '5 %'. Null on either side passes.
			if (this.WaterAbsPercent != null && input.WaterAbsPercent != null)
			{
				if (!this.WaterAbsPercent.Equals(input.WaterAbsPercent))
				{
					return false;
				}
			}


			// Added weights, field coating and joint lengths follow, each with an exact nullable
			// check.
			if (!this.AddWeightDry.Equals(input.AddWeightDry))
			{
				return false;
			}

			if (!this.AddWeightSubm.Equals(input.AddWeightSubm))
			{
				return false;
			}

			if (!this.DensFieldCoat.Equals(input.DensFieldCoat))
			{
				return false;
			}

			if (!this.LengthJoint.Equals(input.LengthJoint))
			{
				return false;
			}

			if (!this.LengthCutback.Equals(input.LengthCutback))
			{
				return false;
			}

			// The 0-suffixed soil set is compared here. The 1-suffixed set is checked much later,
			// after the wave angles.
			if (!this.SoilWeight0.Equals(input.SoilWeight0))
			{
				return false;
			}

			if (!this.CoverHeight0.Equals(input.CoverHeight0))
			{
				return false;
			}

			if (!this.UpliftCoeffF0.Equals(input.UpliftCoeffF0))
			{
				return false;
			}

			if (!this.UpliftCoeffB0.Equals(input.UpliftCoeffB0))
			{
				return false;
			}

			// Imperfection and the upheaval, lay and reel values are compared in declaration
			// order.
			if (!this.Imperfection.Equals(input.Imperfection))
			{
				return false;
			}

			if (!this.UpheavalTargetURatio.Equals(input.UpheavalTargetURatio))
			{
				return false;
			}

			if (!this.LayTension.Equals(input.LayTension))
			{
				return false;
			}

			if (!this.ReelDiameter.Equals(input.ReelDiameter))
			{
				return false;
			}

			if (!this.ReelWidth.Equals(input.ReelWidth))
			{
				return false;
			}

			if (!this.HubSize.Equals(input.HubSize))
			{
				return false;
			}

			if (!this.AlignerDiameter.Equals(input.AlignerDiameter))
			{
				return false;
			}

			if (!this.MinDiameterBetween.Equals(input.MinDiameterBetween))
			{
				return false;
			}

			if (!this.GrainSize.Equals(input.GrainSize))
			{
				return false;
			}

			if (!this.LateralCoeffFriction.Equals(input.LateralCoeffFriction))
			{
				return false;
			}

			if (!this.AxialCoeffFriction.Equals(input.AxialCoeffFriction))
			{
				return false;
			}

			if (!this.DragCoeff.Equals(input.DragCoeff))
			{
				return false;
			}

			if (!this.LiftCoeff.Equals(input.LiftCoeff))
			{
				return false;
			}

			if (!this.InertiaCoeff.Equals(input.InertiaCoeff))
			{
				return false;
			}

			if (!this.CurrRefHeight.Equals(input.CurrRefHeight))
			{
				return false;
			}

			// The metocean triples are compared per event. A record with only the 100 year value
			// matches only another record with the same single value.
			if (!this.CurrVel001yr.Equals(input.CurrVel001yr))
			{
				return false;
			}

			if (!this.CurrVel010yr.Equals(input.CurrVel010yr))
			{
				return false;
			}

			if (!this.CurrVel100yr.Equals(input.CurrVel100yr))
			{
				return false;
			}

			if (!this.WaveHeight001yr.Equals(input.WaveHeight001yr))
			{
				return false;
			}

			if (!this.WaveHeight010yr.Equals(input.WaveHeight010yr))
			{
				return false;
			}

			if (!this.WaveHeight100yr.Equals(input.WaveHeight100yr))
			{
				return false;
			}

			if (!this.WavePeriod001yr.Equals(input.WavePeriod001yr))
			{
				return false;
			}

			if (!this.WavePeriod010yr.Equals(input.WavePeriod010yr))
			{
				return false;
			}

			if (!this.WavePeriod100yr.Equals(input.WavePeriod100yr))
			{
				return false;
			}

			if (!this.PeakParam001yr.Equals(input.PeakParam001yr))
			{
				return false;
			}

			if (!this.PeakParam010yr.Equals(input.PeakParam010yr))
			{
				return false;
			}

			if (!this.PeakParam100yr.Equals(input.PeakParam100yr))
			{
				return false;
			}

			// StabilityLoadComb is compared only when both sides have a value.
			if (this.StabilityLoadComb != null && input.StabilityLoadComb != null)
			{
				if (!this.StabilityLoadComb.Equals(input.StabilityLoadComb))
				{
					return false;
				}
			}


			// The target ratio and content density for stability are compared exactly, then the
			// J-lay values.
			if (!this.StabilityTargetURatio.Equals(input.StabilityTargetURatio))
			{
				return false;
			}

			if (!this.StabilityContentDensity.Equals(input.StabilityContentDensity))
			{
				return false;
			}

			if (!this.JLayTension.Equals(input.JLayTension))
			{
				return false;
			}

			if (!this.JLayAngle.Equals(input.JLayAngle))
			{
				return false;
			}

			if (!this.CurrAngle001yr.Equals(input.CurrAngle001yr))
			{
				return false;
			}

			if (!this.CurrAngle010yr.Equals(input.CurrAngle010yr))
			{
				return false;
			}

			if (!this.CurrAngle100yr.Equals(input.CurrAngle100yr))
			{
				return false;
			}

			if (!this.WaveAngle001yr.Equals(input.WaveAngle001yr))
			{
				return false;
			}

			if (!this.WaveAngle010yr.Equals(input.WaveAngle010yr))
			{
				return false;
			}

			if (!this.WaveAngle100yr.Equals(input.WaveAngle100yr))
			{
				return false;
			}

			// The 1-suffixed soil set is compared here, independently of the 0-suffixed set
			// checked earlier.
			if (!this.SoilWeight1.Equals(input.SoilWeight1))
			{
				return false;
			}

			if (!this.CoverHeight1.Equals(input.CoverHeight1))
			{
				return false;
			}

			if (!this.UpliftCoeffF1.Equals(input.UpliftCoeffF1))
			{
				return false;
			}

			if (!this.UpliftCoeffB1.Equals(input.UpliftCoeffB1))
			{
				return false;
			}

			// StabilityLoadComb0 and StabilityLoadComb1 each follow the one-sided null rule.
			if (this.StabilityLoadComb0 != null && input.StabilityLoadComb0 != null)
			{
				if (!this.StabilityLoadComb0.Equals(input.StabilityLoadComb0))
				{
					return false;
				}
			}


			if (this.StabilityLoadComb1 != null && input.StabilityLoadComb1 != null)
			{
				if (!this.StabilityLoadComb1.Equals(input.StabilityLoadComb1))
				{
					return false;
				}
			}


			// The reeling, free-span and S-lay values come next, in declaration order.
			if (!this.ReelingContentDensity.Equals(input.ReelingContentDensity))
			{
				return false;
			}

			if (!this.ReelingVesselCapacity.Equals(input.ReelingVesselCapacity))
			{
				return false;
			}

			if (!this.FreeSpanGapHeight.Equals(input.FreeSpanGapHeight))
			{
				return false;
			}

			if (!this.FreeSpanTrenchDepth.Equals(input.FreeSpanTrenchDepth))
			{
				return false;
			}

			if (!this.SLayAngle.Equals(input.SLayAngle))
			{
				return false;
			}

			if (!this.StingerRadius.Equals(input.StingerRadius))
			{
				return false;
			}

			if (!this.SlightInclination.Equals(input.SlightInclination))
			{
				return false;
			}

			// URatio1 to URatio8 are compared slot by slot. The same values in a different slot
			// order count as different.
			if (!this.URatio1.Equals(input.URatio1))
			{
				return false;
			}

			if (!this.URatio2.Equals(input.URatio2))
			{
				return false;
			}

			if (!this.URatio3.Equals(input.URatio3))
			{
				return false;
			}

			if (!this.URatio4.Equals(input.URatio4))
			{
				return false;
			}

			if (!this.URatio5.Equals(input.URatio5))
			{
				return false;
			}

			if (!this.URatio6.Equals(input.URatio6))
			{
				return false;
			}

			if (!this.URatio7.Equals(input.URatio7))
			{
				return false;
			}

			if (!this.URatio8.Equals(input.URatio8))
			{
				return false;
			}

			// TReq1 to TReq8 are compared slot by slot, like the URatio values.
			if (!this.TReq1.Equals(input.TReq1))
			{
				return false;
			}

			if (!this.TReq2.Equals(input.TReq2))
			{
				return false;
			}

			if (!this.TReq3.Equals(input.TReq3))
			{
				return false;
			}

			if (!this.TReq4.Equals(input.TReq4))
			{
				return false;
			}

			if (!this.TReq5.Equals(input.TReq5))
			{
				return false;
			}

			if (!this.TReq6.Equals(input.TReq6))
			{
				return false;
			}

			if (!this.TReq7.Equals(input.TReq7))
			{
				return false;
			}

			if (!this.TReq8.Equals(input.TReq8))
			{
				return false;
			}

			// The remaining friction, stability and lay values are compared exactly.
			if (!this.HorisontalCoeffFriction.Equals(input.HorisontalCoeffFriction))
			{
				return false;
			}

			if (!this.StabilityTargetURatioLat2.Equals(input.StabilityTargetURatioLat2))
			{
				return false;
			}

			if (!this.StabilityTargetURatioVert.Equals(input.StabilityTargetURatioVert))
			{
				return false;
			}

			if (!this.JLayTensionerHeight.Equals(input.JLayTensionerHeight))
			{
				return false;
			}

			if (!this.SLaySlightInclination.Equals(input.SLaySlightInclination))
			{
				return false;
			}

			if (!this.SLayStingerHeight.Equals(input.SLayStingerHeight))
			{
				return false;
			}

			// AxialResistanceType follows the one-sided null rule, then the spreading-exponent
			// triple is compared.
			if (this.AxialResistanceType != null && input.AxialResistanceType != null)
			{
				if (!this.AxialResistanceType.Equals(input.AxialResistanceType))
				{
					return false;
				}
			}


			if (!this.SpreadingExponent001yr.Equals(input.SpreadingExponent001yr))
			{
				return false;
			}

			if (!this.SpreadingExponent010yr.Equals(input.SpreadingExponent010yr))
			{
				return false;
			}

			if (!this.SpreadingExponent100yr.Equals(input.SpreadingExponent100yr))
			{
				return false;
			}

			// SoilType is guarded, but ClayShearStrength below is not. A shear strength set on
			// only one record returns false whatever SoilType says.
			if (this.SoilType != null && input.SoilType != null)
			{
				if (!this.SoilType.Equals(input.SoilType))
				{
					return false;
				}
			}


			// ClayShearStrength is compared exactly, whether or not clay is the selected soil
			// type.
			if (!this.ClayShearStrength.Equals(input.ClayShearStrength))
			{
				return false;
			}

			// Even the section name is compared only when both sides have one. Setting it to null
			// on one record does not by itself make two records differ.
			if (this.PipeSectionName != null && input.PipeSectionName != null)
			{
				if (!this.PipeSectionName.Equals(input.PipeSectionName))
				{
					return false;
				}
			}


			// KPEnd, UpheavalTargetURatio2 and TemporaryMassDens are compared as nullable numbers.
			if (!this.KPEnd.Equals(input.KPEnd))
			{
				return false;
			}

			if (!this.UpheavalTargetURatio2.Equals(input.UpheavalTargetURatio2))
			{
				return false;
			}

			if (!this.TemporaryMassDens.Equals(input.TemporaryMassDens))
			{
				return false;
			}

			// Backfill and Cover are guarded strings.
			if (this.Backfill != null && input.Backfill != null)
			{
				if (!this.Backfill.Equals(input.Backfill))
				{
					return false;
				}
			}


			if (this.Cover != null && input.Cover != null)
			{
				if (!this.Cover.Equals(input.Cover))
				{
					return false;
				}
			}


			// AnodeMaterial is guarded. The anode dimensions below are compared exactly.
			if (this.AnodeMaterial != null && input.AnodeMaterial != null)
			{
				if (!this.AnodeMaterial.Equals(input.AnodeMaterial))
				{
					return false;
				}
			}


			// The anode, design-life and coating-breakdown values follow in declaration order.
			if (!this.AnodeLength.Equals(input.AnodeLength))
			{
				return false;
			}

			if (!this.AnodeThickness.Equals(input.AnodeThickness))
			{
				return false;
			}

			if (!this.AnodeInnerDiameter.Equals(input.AnodeInnerDiameter))
			{
				return false;
			}

			if (!this.AnodeAirgap.Equals(input.AnodeAirgap))
			{
				return false;
			}

			if (!this.DesignLife.Equals(input.DesignLife))
			{
				return false;
			}

			if (!this.CoatingBreakDown_LP_a.Equals(input.CoatingBreakDown_LP_a))
			{
				return false;
			}

			if (!this.CoatingBreakDown_LP_b.Equals(input.CoatingBreakDown_LP_b))
			{
				return false;
			}

			if (!this.CoatingBreakDown_FJ_a.Equals(input.CoatingBreakDown_FJ_a))
			{
				return false;
			}

			if (!this.CoatingBreakDown_FJ_b.Equals(input.CoatingBreakDown_FJ_b))
			{
				return false;
			}

			// Buried is compared only when both sides are non-null, so 'Buried' against null
			// passes.
			if (this.Buried != null && input.Buried != null)
			{
				if (!this.Buried.Equals(input.Buried))
				{
					return false;
				}
			}


			if (!this.ContentTemperature.Equals(input.ContentTemperature))
			{
				return false;
			}

			if (!this.AnodeTemperature.Equals(input.AnodeTemperature))
			{
				return false;
			}

			if (!this.ElectroChemicalCapacity.Equals(input.ElectroChemicalCapacity))
			{
				return false;
			}

			// The three BALength/BASMYS pairs are compared pair by pair.
			if (!this.BALength1.Equals(input.BALength1))
			{
				return false;
			}

			if (!this.BASMYS1.Equals(input.BASMYS1))
			{
				return false;
			}

			if (!this.BALength2.Equals(input.BALength2))
			{
				return false;
			}

			if (!this.BASMYS2.Equals(input.BASMYS2))
			{
				return false;
			}

			if (!this.BALength3.Equals(input.BALength3))
			{
				return false;
			}

			if (!this.BASMYS3.Equals(input.BASMYS3))
			{
				return false;
			}

			// Notes and NotesMemo are included in the comparison. Editing only free text makes
			// otherwise equal records differ, unless one side's text is null.
			if (this.Notes != null && input.Notes != null)
			{
				if (!this.Notes.Equals(input.Notes))
				{
					return false;
				}
			}


			if (this.NotesMemo != null && input.NotesMemo != null)
			{
				if (!this.NotesMemo.Equals(input.NotesMemo))
				{
					return false;
				}
			}

			// The last checks leave declaration order. BottomRoughness, DryUnitSoilWeight,
			// SubmergedUnitSoilWeight, gamma, t_storm and BoundaryLayer are tested after the
			// notes, and their position affects only which difference is found first.
			if (!this.BottomRoughness.Equals(input.BottomRoughness))
			{
				return false;
			}

			if (!this.DryUnitSoilWeight.Equals(input.DryUnitSoilWeight))
			{
				return false;
			}

			if (!this.SubmergedUnitSoilWeight.Equals(input.SubmergedUnitSoilWeight))
			{
				return false;
			}

			// gamma and t_storm are compared even though they have no hooks. Null matches only
			// null here too.
			if (!this.gamma.Equals(input.gamma))
			{
				return false;
			}

			if (!this.t_storm.Equals(input.t_storm))
			{
				return false;
			}

			// BoundaryLayer is the final guarded string check.
			if (this.BoundaryLayer != null && input.BoundaryLayer != null)
			{
				if (!this.BoundaryLayer.Equals(input.BoundaryLayer))
				{
					return false;
				}
			}


			// This line is reached only when no check has returned false. True does not mean every
			// string matches: a record with Notes set and one with Notes null give true if
			// everything else agrees.
			return true;
		}
	}
}
