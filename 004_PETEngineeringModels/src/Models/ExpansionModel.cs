using System;
using PET.EngineeringModels.Calculations;
using PET.Model.DataStructure;
using System.Windows;

namespace PET.EngineeringModels.Models
{
    public class ExpansionModel
    {
        private static DataModel StoredData => Data.StoredData;
        private static ExpansionReportData ExpansionReportData => Data.ResultsData.ExpansionReportData;

        #region Calculate

        /// <summary>
        /// Main calculation method
        /// </summary>
        public string Calculate(int currentProfileIndex, ref string errorMsg, ref string warngMsg)
        {
            // Explanation of startLen and cumLen:
            // startLen is a temporary number showing how much pipe has been analysed
            // until no block force has been reached and anchor length has been set to cumLen
            // startLen is logically easier to understand

            // cumLen is seleceted as it optimises the time to perform the calculation
            // (If cumulative anchor lengths is used instead, it would take more time
            // to check the pipe section)

            // DAnchorLength[x, y] is set in two different loops. only way to obtain this,
            // would be to save and analyse every solution and output the anchor length
            // that corresponds to the maximum expansion

            double[,] I = new double[StoredData.Profile.Count+1,2];
			double[,] A = new double[StoredData.Profile.Count+1,2];
			double[] as_EA = new double[StoredData.Profile.Count+1];
			double[] L = new double[StoredData.Profile.Count+1];
			double[] L1 = new double[3];
			double[] as_Fu = new double[3];
            int i = 0 ;
			// Stores input data for section into local variable
            try
            {
                // -1 in slot 0 marks that entry as unused; ends are indexed from 1.
                ExpansionReportData.AnchorLength[0][0] = -1;
                ExpansionReportData.AnchorLength[0][1] = -1;
                for (i = 1; i <= StoredData.Profile.Count; i++)
				{
					// Input data for each section is read into the shared static
					// ExpansionInputData before its values are copied into the local arrays.
					Expansion_ReadInput(i-1, currentProfileIndex, ref errorMsg, ref warngMsg);

                    // The effective force is negated so that the sign matches the friction that
                    // builds up in the same direction.
                    I[i, 0] = -ExpansionInputData.Seff[0];
					//Yield is assumed to be positive.
					I[i, 1] = -ExpansionInputData.Seff[1];
					// When the type contains "coeff", the input is a friction coefficient scaled
					// by the submerged weight of each load case. Otherwise it is used as the
					// resistance itself in N/m.
					if (ExpansionInputData.ResistanceType.Contains("coeff") == true)
					{
						A[i, 0] = ExpansionInputData.AxialResistance * ExpansionInputData.PipeSubmWeight[0];
						A[i, 1] = ExpansionInputData.AxialResistance * ExpansionInputData.PipeSubmWeight[1];
					}
					else
					{
						//Soil resistance in N/m
						A[i, 0] = ExpansionInputData.AxialResistance;
						A[i, 1] = ExpansionInputData.AxialResistance;
					}
					// Only the section shown on the current page writes its soil resistance into
					// the report.
					if (i-1 == currentProfileIndex)
					{
						//Store the soil reistance and expansion coeff. for presentation of results
						ExpansionReportData.SoilResistance[1] = A[i, 0];
						ExpansionReportData.SoilResistance[2] = A[i, 1];
						if (ExpansionInputData.ResistanceType.Contains("coeff") == true)
						{
							ExpansionReportData.SoilResistance[3] = ExpansionInputData.AxialResistance;
						}
						else
						{
							// -1 marks that no coefficient applies because the resistance was
							// given directly.
							ExpansionReportData.SoilResistance[3] = -1;
						}
					}

					// This is the axial stiffness EA used to turn force into extension.
					as_EA[i] = ExpansionInputData.Emod * ExpansionInputData.SteelArea;
					// The section start and end are multiplied by 1000 to give metres, so a
					// section from 1.2 to 1.5 is 300 m long.
					L[i] = (ExpansionInputData.DSectionStartEnd[1] - ExpansionInputData.DSectionStartEnd[0]) * 1000;
                }
				//Find anchor length

				for (int End = 1; End <= 2; End++)
				{
					for (int ii = 0; ii < 2; ii++)
					{
						//End: 1 = From Profile[0] to Profile[i] loop
						//End: 2 = From Profile[i] to Profile[0] loop

						L1[End] = 0;
						as_Fu[End] = 0;
						// The totals are reset for each end and load case, so the results of one
						// pass never carry over into the next.
						ExpansionInputData.DEndExpansion[End, ii] = 0;
						double tempLength = 0;

						if (End == 1)
						{
							for (int k = 1; k <= StoredData.Profile.Count; k++)
							{
								tempLength = tempLength + L[k];
								// A zero resistance would make the division below infinite and a
								// negative one would flip its sign, so the calculation stops here.
								if (A[k, ii] <= 0)
								{
									return "Soil resistance in pipe section " + ProfileDataOperations.GetStringValue("PipeSectionName", k-1, "") + " is non-zero.";
								}
								// Length from the current point at which the accumulated friction
								// plus this section's resistance would balance the effective
								// force. For example, with I = 2e6 N, a running friction of 0.5e6
								// N and A = 1e4 N/m, this gives (2e6 - 0.5e6) / 1e4 = 150 m.
								double L2_ = (I[k, ii] - as_Fu[End]) / A[k, ii];
								//If starting calculation in a pipe section with total length less
								//than the section used in calculation of Seff then
								//block force in this section will exceed max yield stress

								if (tempLength > (L1[End] + L2_)) //Not inside the Anchor body
								{
									//Reached AnchorLength for end no. 1
									ExpansionInputData.DAnchorLength[End, ii] = L1[End] + L2_;
									// Strain falls linearly to zero over L2_, so the extension of
									// this last part is the area of a triangle: 0.5 * force *
									// length / EA.
									ExpansionInputData.DEndExpansion[End, ii] = ExpansionInputData.DEndExpansion[End, ii] + 0.5 * (I[k,ii] - as_Fu[End]) * L2_ / as_EA[k];
									L1[End] = L2_;
									as_Fu[End] = as_Fu[End] + L2_ * A[k, ii];
									break;
								}
								else
								{
									if (k == StoredData.Profile.Count)
									{
										// Every section was used up without friction balancing the
										// effective force, so no anchor point exists within the
										// pipe.
										return "Anchor length for end no. " + End + " is longer than pipe length, " + "Pipe length is set from main menu;" + " " + "'Engineering -> Sectioning'.";
									}
									else
									{
										L1[End] = L1[End] + L[k];
										as_Fu[End] = as_Fu[End] + L[k] * A[k, ii];
										// A fully sliding section stretches by the force still unbalanced
										// at its start over its length, less the friction that builds up
										// linearly in it: ((I - as_Fu + A * L) * L - 0.5 * A * L^2) / EA,
										// with as_Fu already holding the friction at its far end.
										ExpansionInputData.DEndExpansion[End, ii] = ExpansionInputData.DEndExpansion[End, ii] + ((I[k, ii] - as_Fu[End]) * L[k] + 0.5 * Math.Pow(L[k], 2) * A[k, ii]) / as_EA[k];
									}
								}
							}
						}
						else //End = 2
						{
							// This walks the same sections from the last one back to the first.
							// The totals for end 2 are kept apart from end 1 through the End
							// index.
							for (int k = StoredData.Profile.Count; k >= 1; k--)
							{
								tempLength = tempLength + L[k];
								if (A[k, ii] <= 0)
								{
									return "Soil resistance in pipe section " + ProfileDataOperations.GetStringValue("PipeSectionName", k-1, "") + " is non-zero.";
								}
								// This is the same balance as for end 1, measured from the far
								// end.
								double L2_ = (I[k, ii] - as_Fu[End]) / A[k, ii];
								//If starting calculation in a pipe section with total length less
								//than the section used in calculation of Seff then
								//block force in this section will exceed max yield stress

								if (tempLength > (L1[End] + L2_)) //Not inside the Anchor body
								{
									//Reached AnchorLength for end no. 2
									ExpansionInputData.DAnchorLength[End, ii] = L1[End] + L2_;
									ExpansionInputData.DEndExpansion[End, ii] = ExpansionInputData.DEndExpansion[End, ii] + 0.5 * (I[k,ii] - as_Fu[End]) * L2_ / as_EA[k];
									L1[End] = L2_;
									as_Fu[End] = as_Fu[End] + L2_ * A[k, ii];
									break;
								}
								else
								{
									if (k == 1)
									{
										return "Anchor length for end no. " + End + " is longer than pipe length, " +
											"Pipe length is set from main menu;" +
											" " + "'Engineering -> Sectioning'.";
									}
									else
									{
										L1[End] = L1[End] + L[k];
										as_Fu[End] = as_Fu[End] + L[k] * A[k, ii];
										ExpansionInputData.DEndExpansion[End, ii] = ExpansionInputData.DEndExpansion[End, ii] + ((I[k, ii] - as_Fu[End]) * L[k] + 0.5 * Math.Pow(L[k], 2) * A[k, ii]) / as_EA[k];
									}
								}
							}
						}
					}
				}
				//Reloads in order to Print correct data
				Expansion_ReadInput(currentProfileIndex, currentProfileIndex, ref errorMsg, ref warngMsg);
            }
            catch(Exception)
            {
				// Any exception during reading or calculation is turned into a single message for
				// the user.
				return "Error in expansion calculations. Check input.";
            }
            return "";
        }
        #endregion

        public static void CleanResults()
        {
            ExpansionInputData.SteelArea = 0;
            System.Array.Clear(ExpansionInputData.DSectionStartEnd, 0, ExpansionInputData.DSectionStartEnd.Length);
            // Each clear uses the length of DSectionStartEnd as its count.
            System.Array.Clear(ExpansionInputData.Dpi, 0, ExpansionInputData.DSectionStartEnd.Length);
            System.Array.Clear(ExpansionInputData.DTemp, 0, ExpansionInputData.DSectionStartEnd.Length);
            System.Array.Clear(ExpansionInputData.PipeSubmWeight, 0, ExpansionInputData.DSectionStartEnd.Length);
            System.Array.Clear(ExpansionInputData.Seff, 0, ExpansionInputData.DSectionStartEnd.Length);

            // A size of 3 allows indexing by end number 1..2, with slot 0 unused.
            ExpansionInputData.DEndExpansion = new double[3, 2];
            ExpansionInputData.DAnchorLength = new double[3, 2];
        }
        
        #region Private methods

        /// <summary>
        /// Handling input data related to this profile
        /// Only calls subsequent analysis if input data change compared to calculation previously performed
        /// </summary>
        public static void Expansion_ReadInput(int currentCalculationProfileIndex, int currentPageProfileIndex, ref string errorMsg, ref string warngMsg)
        {
            // Start
            // Dpi in amount N, is the in situ internal pressure in the pipeline
            // set during expansion calculations. shortening from op cond to test cond.
            int DucropCount;
            
            //Division in 2 loops as steel and pipe
            //properties are needed in the 2 different loops
            
			//Section properties
			ExpansionInputData.DSectionStartEnd[0] = StoredData.Profile[currentCalculationProfileIndex].KpStart;
            // When no end is given, the section length defaults to the start plus 10.
            ExpansionInputData.DSectionStartEnd[1] = StoredData.Profile[currentCalculationProfileIndex].KPEnd ?? ExpansionInputData.DSectionStartEnd[0]+10;

            ExpansionInputData.SteelDChk = ProfileDataOperations.GetStringValue("OdIdChoice", currentCalculationProfileIndex, "");
            ExpansionInputData.SteelD = ProfileDataOperations.GetDoubleValue("Diameter", currentCalculationProfileIndex, 0) * 1e-3;
            ExpansionInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom", currentCalculationProfileIndex, 0) * 1e-3;

            // When the diameter is entered as the OD, the ID is derived from it. Otherwise the
            // value is treated as the ID and the OD is built outward from it.
            if (ExpansionInputData.SteelDChk.ToLower().Equals("od"))
            {
                ExpansionInputData.SteelOd = ExpansionInputData.SteelD;
                ExpansionInputData.SteelId = ExpansionInputData.SteelOd - 2 * ExpansionInputData.SteelTh;
            }
            else
            {
                ExpansionInputData.SteelOd = ExpansionInputData.SteelD + 2 * ExpansionInputData.SteelTh;
                ExpansionInputData.SteelId = ExpansionInputData.SteelD;
            }

			// The modulus is multiplied by 1e9 to convert the input into Pa.
			ExpansionInputData.Emod = ProfileDataOperations.GetDoubleValue("Emod", currentCalculationProfileIndex, 0) * 1e9;
			ExpansionInputData.Poiss = ProfileDataOperations.GetDoubleValue("Poiss", currentCalculationProfileIndex, 0);
			ExpansionReportData.ThermalExpansion = ExpansionInputData.TempExp = ProfileDataOperations.GetDoubleValue("SteelTempExpansion", currentCalculationProfileIndex, 0);
			ExpansionInputData.SteelArea = Calculator.Area(ExpansionInputData.SteelOd, ExpansionInputData.SteelTh);
			
			//Data related to pipe-soil interaction
			ExpansionInputData.AxialResistance = ProfileDataOperations.GetDoubleValue("AxialCoeffFriction", currentCalculationProfileIndex, 0);
			ExpansionInputData.ResistanceType = ProfileDataOperations.GetStringValue("AxialResistanceType", currentCalculationProfileIndex, "");

			//Water mass density 1000kg/m3 = 10kN/m3.
			ExpansionInputData.ExtWaterDens = ProfileDataOperations.GetDoubleValue("ExtMassDens", currentCalculationProfileIndex, 0);
			//As we do not have a function reading the special checkbox below, no real input data is used. The factor is set equal to 1.
			ExpansionInputData.IncDesPresRatioTest = 1;
			ExpansionInputData.IncDesPresRatio = ProfileDataOperations.GetDoubleValue("IncDesPresRatio", currentCalculationProfileIndex, 0);
			ExpansionInputData.TestMassDens = ProfileDataOperations.GetDoubleValue("TestMassDens", currentCalculationProfileIndex, 0);
			ExpansionInputData.DesignMassDens = ProfileDataOperations.GetDoubleValue("DesignMassDens", currentCalculationProfileIndex, 0);

			ExpansionInputData.TestPressHeight = ProfileDataOperations.GetDoubleValue("TestPressHeight", currentCalculationProfileIndex, 0);
			ExpansionInputData.TestRefPress = ProfileDataOperations.GetDoubleValue("TestRefPress", currentCalculationProfileIndex, 0);
			ExpansionInputData.DesignPressHeight = ProfileDataOperations.GetDoubleValue("DesignPressHeight", currentCalculationProfileIndex, 0);
			// The design reference pressure is multiplied by 1e5 to convert it to Pa, the same
			// factor used for Press below.
			ExpansionInputData.DesignRefPressure = ProfileDataOperations.GetDoubleValue("DesignRefPressure", currentCalculationProfileIndex, 0)*1e5;

			ExpansionInputData.Depth = ProfileDataOperations.GetDoubleValue("Depth", currentCalculationProfileIndex, 0);

			//Defines the pressure along the pipeline

			ExpansionInputData.Press = ProfileDataOperations.GetDoubleValue("TestRefPress", currentCalculationProfileIndex, 0) * 1e5;
			ExpansionInputData.Dens = ProfileDataOperations.GetDoubleValue("TestMassDens", currentCalculationProfileIndex, 0);
			ExpansionReportData.IntMassDens[1] = ExpansionInputData.Dens;
			double TempHeight = ProfileDataOperations.GetDoubleValue("TestPressHeight", currentCalculationProfileIndex, 0) + ExpansionInputData.Depth;
			ExpansionInputData.Dpi[0] = Calculator.LocalPressure(ExpansionInputData.Press, 1, TempHeight, ExpansionInputData.Dens);
			//Dtemp used in func SteelTempExpansion
			ExpansionInputData.DTemp[0] = 0;

			// 2 loads.
			// 1 hydrotest with a lower design factor then 3 operational

			// Profile 1 test condition
			string TempCheck = "";
			//The next set of operations require this for this profile only
			PET.Model.DataStructure.Data.ProfileIndex = currentCalculationProfileIndex;

			TempCheck = Calculator.GetWeightsAndDiameters(ref ExpansionInputData.PipeSubmWeight[0], ref ExpansionInputData.PipeDryWeight, ref ExpansionInputData.PipeOd, ref ExpansionInputData.PipeId);

			errorMsg = errorMsg + TempCheck;
			// No internal gas assumed
			//Add internal drilling fluid in submerged weight
			ExpansionInputData.PipeSubmWeight[0] = ExpansionInputData.PipeSubmWeight[0] + (ExpansionInputData.Dens * Calculator.Area(ExpansionInputData.PipeId, (ExpansionInputData.PipeId / 2)) * 9.81);

			//Profile 2 design condition
			ExpansionInputData.Press = ProfileDataOperations.GetDoubleValue("DesignRefPressure", currentCalculationProfileIndex,0) * 1e5;
			ExpansionInputData.Dens = ProfileDataOperations.GetDoubleValue("DesignMassDens", currentCalculationProfileIndex, 0);
			ExpansionReportData.IntMassDens[2] = ExpansionInputData.Dens;
			TempHeight = ProfileDataOperations.GetDoubleValue("DesignPressHeight", currentCalculationProfileIndex, 0) + ExpansionInputData.Depth;
			ExpansionInputData.Dpi[1] = Calculator.LocalPressure(ExpansionInputData.Press, 1, TempHeight, ExpansionInputData.Dens);
			ExpansionInputData.DTemp[1] = ProfileDataOperations.GetDoubleValue("Temperature",currentCalculationProfileIndex, 0);

			TempCheck = Calculator.GetWeightsAndDiameters(ref ExpansionInputData.PipeSubmWeight[1], ref ExpansionInputData.PipeDryWeight, ref ExpansionInputData.PipeOd, ref ExpansionInputData.PipeId);
			errorMsg = errorMsg + TempCheck;
			// Return to original profile
			PET.Model.DataStructure.Data.ProfileIndex = currentPageProfileIndex;
			ExpansionInputData.PipeSubmWeight[1] = ExpansionInputData.PipeSubmWeight[1] + (ExpansionInputData.Dens * Calculator.Area(ExpansionInputData.PipeId, (ExpansionInputData.PipeId / 2)) * 9.81);

			// SteelId is recomputed from the OD here, whichever choice was made earlier.
			ExpansionInputData.SteelId = ExpansionInputData.SteelOd - 2 * ExpansionInputData.SteelTh;

			double[] DPointBlockFrc = new double[3];
			// Index 0 gives the test-condition force and index 1 the design-condition force. The
			// test case uses a temperature difference of 0, so it has only pressure and lay
			// tension.
			for (DucropCount = 0; DucropCount < 2; DucropCount++)
			{
				// Beregner last 1: temperature and 2: pressure
				DPointBlockFrc[0] = Calculator.AxialForceTemp(Calculator.Area(ExpansionInputData.SteelOd, ExpansionInputData.SteelTh), ExpansionInputData.Emod, ExpansionInputData.TempExp, ExpansionInputData.DTemp[DucropCount]);
				DPointBlockFrc[1] = Calculator.AxialForcePress(Calculator.Area(ExpansionInputData.SteelId, ExpansionInputData.SteelId / 2), ExpansionInputData.Dpi[DucropCount], ExpansionInputData.Poiss);
				// Lay tension is multiplied by 1e3 to convert kN into N.
				ExpansionInputData.Seff[DucropCount] = DPointBlockFrc[0] + DPointBlockFrc[1] + ProfileDataOperations.GetDoubleValue("LayTension", currentCalculationProfileIndex, 0)*1e3;
			}
		}
        #endregion
    }
}
