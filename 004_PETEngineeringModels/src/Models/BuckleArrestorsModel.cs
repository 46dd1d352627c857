/*
 * Works out the wall thickness that each buckle arrestor needs against propagation buckling.
 * ReadInput reads profile values for the current Data.ProfileIndex into the static
 * BuckleArrestorsInputData fields, multiplying stresses by 1e6 and lengths by 0.001. Calculate
 * then reads those fields and writes SteelThBa and BaDepth back into them, so ReadInput must run
 * first for the same profile. Both methods append notes to the caller's warngMsg, and Calculate
 * reports failure only through the string it returns.
 */
using System;
using PET.EngineeringModels.Calculations;
using PET.Model.DataStructure;

namespace PET.EngineeringModels.Models
{
    public class BuckleArrestorsModel
    {
        /// <summary>
        /// Returns an empty string on success and a fixed error text if anything inside throws.
        /// Results for each arrestor stay in SteelThBa: -1 marks skipped input and -0.001 marks a
        /// search that did not settle.
        /// </summary>
        public string Calculate(ref string warngMsg)
        {
			/* Performs all calculations for buckle arrestors interpropagation
             **  tab. 2-6                         Spreadhseet ver. 5
             */
		
			var error = "";

			// Any exception, including one from the Calculator helpers or an index past the end of
			// the arrestor arrays, ends the whole run. Fields already written before the throw
			// keep their new values.
			try //Abort calculations if error occurs
			{
				// Both factors come from the safety class that ReadInput stored, and they scale
				// p_pr below. For example, Depth 100 and ExtMassDens 1025 give 1.1*100*1025*9.81 =
				// 1,106,077.5 before the two factors are multiplied in.
				var gammaMEmpty = Calculator.gamma_m(BuckleArrestorsInputData.ScPropBuEmpty);
				var gammaScEmpty = Calculator.gamma_SC("PropBuck", BuckleArrestorsInputData.ScPropBuEmpty);

				//Design pressure from the external pressure at depth
				var p_pr = gammaMEmpty*gammaScEmpty*1.1*BuckleArrestorsInputData.Depth*BuckleArrestorsInputData.ExtMassDens*9.81;
				//Calculating input for pipe derating Temp.
				var sMysTemp = (BuckleArrestorsInputData.Smys - BuckleArrestorsInputData.FyTemp)*
				               BuckleArrestorsInputData.AlphaU;

				//Calculating pressure to which is applied interpropagation safety factor
				var pMin1Temp = Calculator.PropPressure(sMysTemp, BuckleArrestorsInputData.FabrFact, BuckleArrestorsInputData.SteelTh - BuckleArrestorsInputData.ThickCorr,
					BuckleArrestorsInputData.SteelOd);
				
				//Calculating requierements of n different buckle arrestors
				for (var ir = 1; ir <= BuckleArrestorsInputData.NBa; ir++)
				{
					//Calculating the nominal wall thickness for buckle arrestors
					BuckleArrestorsInputData.SteelThBa[ir] = (BuckleArrestorsInputData.SteelTh)*Math.Pow(p_pr/pMin1Temp, 0.4);
					
					// The starting guess scales SteelTh by (p_pr/pMin1Temp)^0.4; a ratio of 2
					// gives about 1.32, so 0.020 becomes about 0.026. A non-positive guess or a
					// non-positive SMYS, such as the 0.0 default that ReadInput passes, skips this
					// arrestor.
					if (BuckleArrestorsInputData.SteelThBa[ir] <= 0 || BuckleArrestorsInputData.SmysBa[ir] <= 0)
					{
						// The -1 tells readers of SteelThBa that this arrestor was skipped. The
						// BaDepth value set here matches the formula after the loop, which
						// overwrites it.
						BuckleArrestorsInputData.SteelThBa[ir] = -1;
						BuckleArrestorsInputData.BaDepth = pMin1Temp/BuckleArrestorsInputData.ExtMassDens/9.81/gammaMEmpty/gammaScEmpty;
						continue;
					}
				
					//Calculating input for pipe derating Temp.
					var sMysBaTemp = (BuckleArrestorsInputData.SmysBa[ir] - BuckleArrestorsInputData.FyTemp)*
					                 BuckleArrestorsInputData.AlphaU;
				
					//Calculating the wall thickness
					var odBa = BuckleArrestorsInputData.SteelOd + 2*(BuckleArrestorsInputData.SteelThBa[ir] - BuckleArrestorsInputData.SteelTh);
				
					//Calculating pressure to which is applied interpropagation safety factor
					var pMinBa = Calculator.PropPressure(sMysBaTemp,BuckleArrestorsInputData.FabrFact, 
						BuckleArrestorsInputData.SteelThBa[ir] - BuckleArrestorsInputData.ThickCorr, odBa);

					//Calculating unknown x: the critical length for uderpressuring to  point x
					var pMaxX = Calculator.PropPressure_X(pMin1Temp, pMinBa, 
						BuckleArrestorsInputData.LengthBa[ir], BuckleArrestorsInputData.SteelTh - BuckleArrestorsInputData.ThickCorr, 
						BuckleArrestorsInputData.SteelOd);
				
					// Counts thickness updates so that the search below stops after 100 of them.
					var i = 1;
					//Calculating the requierd thickness when pressure at point x is the design pressure
					while (Math.Abs(p_pr/pMaxX - 1) > 0.00004)
					{
						// Each pass rescales the thickness by (p_pr/pMaxX)^0.4 and then recomputes
						// the outer diameter and both pressures. This repeats until p_pr/pMaxX
						// lies within 0.00004 of 1.
						BuckleArrestorsInputData.SteelThBa[ir] = BuckleArrestorsInputData.SteelThBa[ir]*Math.Pow(p_pr/pMaxX, 0.4);
						// The outer diameter grows by twice the extra wall: OD 0.5, SteelTh 0.02
						// and an arrestor thickness of 0.03 give 0.52.
						odBa = BuckleArrestorsInputData.SteelOd + 2*(BuckleArrestorsInputData.SteelThBa[ir] - BuckleArrestorsInputData.SteelTh);
						pMinBa = Calculator.PropPressure(sMysBaTemp, BuckleArrestorsInputData.FabrFact,
							BuckleArrestorsInputData.SteelThBa[ir] - BuckleArrestorsInputData.ThickCorr, odBa);
						pMaxX = Calculator.PropPressure_X(pMin1Temp, pMinBa, BuckleArrestorsInputData.LengthBa[ir], 
							BuckleArrestorsInputData.SteelTh - BuckleArrestorsInputData.ThickCorr, BuckleArrestorsInputData.SteelOd);
						i++;
						// i reaches 101 after the hundredth update, so at most 100 updates are
						// tried before the warning is added.
						if (i<=100) continue;
						warngMsg += "Minimum required nominal thickness with respect to propagating buckling during " +
							"not found; may be very small or very large.\n";
						// -0.001 tells a search that did not settle apart from the -1 used for
						// skipped input.
						BuckleArrestorsInputData.SteelThBa[ir] = -0.001;
						break;
					}
				}
	            // Divides pMin1Temp by density, 9.81 and both factors, without the 1.1 used in
	            // p_pr. The result does not depend on any arrestor.
	            BuckleArrestorsInputData.BaDepth = pMin1Temp/BuckleArrestorsInputData.ExtMassDens/9.81/gammaMEmpty/gammaScEmpty;		
			}
            catch (Exception)
			{
				// The returned text is the only sign of failure, and warngMsg may already hold
				// notes added before the throw.
				return "Error in buckling arrestor calculations. Check input.";
            }
            
            return error;
        }

    /// <summary>
    /// Fills every field that Calculate reads for the profile at Data.ProfileIndex. It also appends
    /// the safety class, the fabrication factor and the supplementary-requirement state to
    /// warngMsg.
    /// </summary>
    public void ReadInput(ref string warngMsg)
        {
			/* Read all needed input for BA calculation
             */
			
			//local vars
			string buckArrInput;
			
			//Read input for n different BAs
			for ( var ir=1; ir<= BuckleArrestorsInputData.NBa; ir++)
			{
            	// The keys carry the arrestor number, so arrestor 1 reads BALength1 and BASMYS1
            	// into the same index that Calculate uses.
            	BuckleArrestorsInputData.LengthBa[ir] = ProfileDataOperations.GetDoubleValue("BALength" + ir, Data.ProfileIndex, 0.0);
                // Stresses are multiplied by 1e6, so 450 is stored as 4.5e8. SMYS and FyTemp below
                // use the same scale.
                BuckleArrestorsInputData.SmysBa[ir] = ProfileDataOperations.GetDoubleValue("BASMYS" + ir, Data.ProfileIndex, 0.0)*1e6;
			}

				
				BuckleArrestorsInputData.SupplU = ProfileDataOperations.GetStringValue("SupplU", Data.ProfileIndex, "");
			
				// Only a case-insensitive "no" lowers AlphaU to 0.96 and puts "not" into the final
				// message. Any other value, empty included, gives 1.
				if (BuckleArrestorsInputData.SupplU.ToLower().Equals("no"))
				{
					 BuckleArrestorsInputData.AlphaU = .96;
					buckArrInput = "not";
				}
				else
				{
					 BuckleArrestorsInputData.AlphaU = 1;
					buckArrInput = "";
				}

                BuckleArrestorsInputData.FyTemp = ProfileDataOperations.GetDoubleValue("FyTemp", Data.ProfileIndex, 0.0) * 1e6;
                BuckleArrestorsInputData.DeratePropBuEmpty = ProfileDataOperations.GetLongValue("DeratePropBuEmpty", Data.ProfileIndex);
                // A DeratePropBuEmpty flag of 0 turns off temperature derating, so Calculate
                // subtracts nothing from either SMYS.
                if (BuckleArrestorsInputData.DeratePropBuEmpty == 0)
                {
                    BuckleArrestorsInputData.FyTemp = 0.0;
                }

                BuckleArrestorsInputData.ScPropBuEmpty = ProfileDataOperations.GetStringValue("SCPropBuEmpty", Data.ProfileIndex, "");
                BuckleArrestorsInputData.Depth = ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex, 0.0);
                BuckleArrestorsInputData.ExtMassDens = ProfileDataOperations.GetDoubleValue("ExtMassDens", Data.ProfileIndex, 0.0);
                BuckleArrestorsInputData.Smys = ProfileDataOperations.GetDoubleValue("SMYS", Data.ProfileIndex, 0.0) * 1e6;

                // Lengths are multiplied by 0.001, so 508 becomes 0.508.
                var d = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0.0) * 0.001;
                BuckleArrestorsInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0.0) * 0.001;
                var odIdChoice = ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
                // A case-insensitive "od" means Diameter is the outer diameter. Any other choice
                // treats it as the inner one and adds both walls, e.g. 0.5 + 2*0.02 = 0.54.
                if (odIdChoice.ToLower().Equals("od"))
				{
					BuckleArrestorsInputData.SteelOd = d;
				}
				else
				{
					BuckleArrestorsInputData.SteelOd = d + 2 * BuckleArrestorsInputData.SteelTh;
				}
                BuckleArrestorsInputData.ThickCorr = ProfileDataOperations.GetDoubleValue("ThickCorr", Data.ProfileIndex, 0.0) * 0.001;
                var corrPropBuEmpty = ProfileDataOperations.GetLongValue("CorrPropBuEmpty", Data.ProfileIndex);
				// A CorrPropBuEmpty flag of 0 drops the corrosion allowance, so Calculate uses the
				// full nominal thickness.
				if (corrPropBuEmpty == 0)
				{
					BuckleArrestorsInputData.ThickCorr = 0.0;
				}
                BuckleArrestorsInputData.DeratePropBuEmpty = ProfileDataOperations.GetLongValue("DeratePropBuEmpty", Data.ProfileIndex);
                if (BuckleArrestorsInputData.DeratePropBuEmpty == 0)
                {
                    BuckleArrestorsInputData.FyTemp = 0.0;
                }

                warngMsg += "Safety class is " + BuckleArrestorsInputData.ScPropBuEmpty + ".\n";

				BuckleArrestorsInputData.FabrFact = ProfileDataOperations.GetDoubleValue("FabrFact", Data.ProfileIndex, 0.0);
                // Rounding to two decimals applies to the message only; the stored factor keeps
                // its full value.
                warngMsg += "Fabrication factor is " + Math.Round(BuckleArrestorsInputData.FabrFact, 2) + ".\n";
                
                warngMsg += "Supplementery requirement is " + buckArrInput + "fulfilled.\n";
        }
    }
}
