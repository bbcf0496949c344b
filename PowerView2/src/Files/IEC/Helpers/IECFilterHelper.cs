/*
 * Supplies fixed recursive filter coefficient tables chosen by samples per cycle, and one routine
 * that runs any such table over a block of waveform samples. Each table holds its numerator
 * coefficients in the first half and its denominator coefficients in the second half, with the
 * denominator's leading term at index Length/2, so the table length sets the order used by
 * Filter_Waveform_Function. A caller fetches a table for its sampling rate and passes it to
 * Filter_Waveform_Function together with the previous block's filtered tail, which lets
 * consecutive blocks be filtered as one stream. A rate missing from a table gives either an
 * all-zero table or a pass-through-style table, depending on the getter.
 */
using System;
using System.Linq;
using PowerView2.Files.IEC.Sources;

namespace PowerView2.Files.IEC.Helpers
{
    public static class IECFilterHelper
    {

        /// <summary>
        /// Returns a 6-entry table (order 3: b0 to b2, then a0 to a2) for 64, 128, 256, 512 or 1024
        /// samples per cycle. In each row the numerator sum is close to the denominator sum, so a
        /// constant input passes with a gain near 1. For 64 the sums are 0.0343 and 0.0341.
        /// </summary>
        public static double[] get_Butterworth_Coef(int SampPerCycle)
        {
            double[] actual_coeff = new double[6];

            // Only exact matches are accepted; a rate such as 100 falls through to the all-zero
            // branch.
            if (SampPerCycle == 64)
            {
                actual_coeff[0] = 0.008579;
                actual_coeff[1] = 0.01716;
                actual_coeff[2] = 0.008579;
                // With a0 equal to 1, the final division by Coeff[Order] in
                // Filter_Waveform_Function leaves the sum unchanged.
                actual_coeff[3] = 1;
                actual_coeff[4] = -1.722;
                actual_coeff[5] = 0.7561;
            }
            else if (SampPerCycle == 128)
            {
                actual_coeff[0] = 0.0023;
                actual_coeff[1] = 0.004599;
                actual_coeff[2] = 0.0023;
                actual_coeff[3] = 1;
                actual_coeff[4] = -1.86;
                actual_coeff[5] = 0.8692;

            }
            else if (SampPerCycle == 256)
            {
                actual_coeff[0] = 0.0005954;
                actual_coeff[1] = 0.001191;
                actual_coeff[2] = 0.0005954;
                actual_coeff[3] = 1;
                actual_coeff[4] = -1.93;
                actual_coeff[5] = 0.9323;
            }
            else if (SampPerCycle == 512)
            {

                actual_coeff[0] = 0.0001515;
                actual_coeff[1] = 0.000303;
                actual_coeff[2] = 0.0001515;
                actual_coeff[3] = 1.0;
                actual_coeff[4] = -1.965;
                actual_coeff[5] = 0.9655;
            }
            else if (SampPerCycle == 1024)
            {
                actual_coeff[0] = 3.821E-05;
                actual_coeff[1] = 7.641E-05;
                actual_coeff[2] = 3.821E-05;
                actual_coeff[3] = 1.0;
                actual_coeff[4] = -1.982;
                actual_coeff[5] = 0.9826;
            }
            else
            {
                // Any other rate yields all zeros, including a0 at index 3, which
                // Filter_Waveform_Function divides by.
                actual_coeff[0] = 0.0;
                actual_coeff[1] = 0;
                actual_coeff[2] = 0;
                actual_coeff[3] = 0;
                actual_coeff[4] = 0;
                actual_coeff[5] = 0;
            }

            return actual_coeff;
        }

        /// <summary>
        /// The array has HPOrder*2 entries, but indices 0 to 3 are always written, so an HPOrder
        /// below 2 throws IndexOutOfRangeException. With HPOrder of 2 the layout is b0, b1, a0, a1.
        /// </summary>
        public static double[] getHPButterworthCoeff_Flicker(int SampPerCycle,int HPOrder)
        {
            double[] HP_coeff = new double[HPOrder * 2];

            if (SampPerCycle == 32)
            {
                // b0 is (1 - a1)/2, since (1 + 0.999836388767673)/2 = 0.999918194383837, and b1 =
                // -b0. The numerator therefore sums to zero and a constant input is driven to
                // zero.
                HP_coeff[0] = 0.999918194383837;
                HP_coeff[1] = -0.999918194383837;
                HP_coeff[2] = 1.0;
                HP_coeff[3] = -0.999836388767673;
            }
            else if (SampPerCycle == 64)
            {
                HP_coeff[0] = 0.999959095518879;
                HP_coeff[1] = -0.999959095518879;
                HP_coeff[2] = 1.0;
                HP_coeff[3] = -0.999918191037757;
            }
            else
            {
                // Other rates get equal numerator and denominator (1, -1 over 1, -1). The filter
                // then computes y[i] = x[i] - x[i-1] + y[i-1], which reproduces the input once
                // y[i-1] equals x[i-1].
                HP_coeff[0] = 1.0;
                HP_coeff[1] = -1.0;
                HP_coeff[2] = 1.0;
                HP_coeff[3] = -1.0;
            }

            return HP_coeff;
        }

        /// <summary>
        /// The 14 entries give order 7: seven numerator terms at indices 0 to 6 and seven
        /// denominator terms at 7 to 13. Supported rates are 32 to 1024 in powers of two. Any other
        /// rate leaves every entry at zero, including a0 at index 7.
        /// </summary>
        public static double[] getLPButterworthCoeff_Flicker(int SampPerCycle)
        {
            double[] LP_coeff = new double[14];

            if (SampPerCycle == 32)
            {
                // Within each row the numerator terms mirror each other around index 3.
                LP_coeff[0] = 8.15199599820543E-08;
                LP_coeff[1] = 4.89119759892326E-07;
                LP_coeff[2] = 1.22279939973081E-06;
                LP_coeff[3] = 1.63039919964109E-06;
                LP_coeff[4] = 1.22279939973081E-06;
                LP_coeff[5] = 4.89119759892326E-07;
                LP_coeff[6] = 8.15199599820543E-08;
                LP_coeff[7] = 1;
                LP_coeff[8] = -5.46903611713411;
                LP_coeff[9] = 12.4843099288828;
                LP_coeff[10] = -15.2241073001663;
                LP_coeff[11] = 10.4592640713268;
                LP_coeff[12] = -3.83810328840772;
                LP_coeff[13] = 0.587677922776028;
            }
            else if (SampPerCycle == 64)
            {
                LP_coeff[0] = 1.44464627933882E-09;
                LP_coeff[1] = 8.66787767603294E-09;
                LP_coeff[2] = 2.16696941900824E-08;
                LP_coeff[3] = 2.88929255867765E-08;
                LP_coeff[4] = 2.16696941900824E-08;
                LP_coeff[5] = 8.66787767603294E-09;
                LP_coeff[6] = 1.44464627933882E-09;
                LP_coeff[7] = 1;
                LP_coeff[8] = -5.73448750644931;
                LP_coeff[9] = 13.7074566020146;
                LP_coeff[10] = -17.4820449976361;
                LP_coeff[11] = 12.5464297917873;
                LP_coeff[12] = -4.80410799301962;
                LP_coeff[13] = 0.766754195760466;
            }
            else if (SampPerCycle == 128)
            {
                LP_coeff[0] = 2.407987698127556E-11;
                LP_coeff[1] = 1.444792618876534E-10;
                LP_coeff[2] = 3.61198154719133E-10;
                LP_coeff[3] = 4.81597539625511E-10;
                LP_coeff[4] = 3.61198154719133E-10;
                LP_coeff[5] = 1.44479261887653E-10;
                LP_coeff[6] = 2.40798769812756E-11;
                LP_coeff[7] = 1;
                LP_coeff[8] = -5.86723991597244;
                LP_coeff[9] = 14.3449835165029;
                LP_coeff[10] = -18.7071678319176;
                LP_coeff[11] = 13.7240117361058;
                LP_coeff[12] = -5.37025428471375;
                LP_coeff[13] = 0.875666781536144;
            }
            else if (SampPerCycle == 256)
            {
                LP_coeff[0] = 3.88812246288062E-13;
                LP_coeff[1] = 2.33287347772837E-12;
                LP_coeff[2] = 5.83218369432093E-12;
                LP_coeff[3] = 7.77624492576123E-12;
                LP_coeff[4] = 5.83218369432093E-12;
                LP_coeff[5] = 2.33287347772837E-12;
                LP_coeff[6] = 3.88812246288062E-13;
                LP_coeff[7] = 1;
                LP_coeff[8] = -5.93361947775709;
                LP_coeff[9] = 14.6702969898695;
                LP_coeff[10] = -19.3449470603733;
                LP_coeff[11] = 14.3492546627107;
                LP_coeff[12] = -5.67675870932372;
                LP_coeff[13] = 0.935773594898869;
            }
            else if (SampPerCycle == 512)
            {
                LP_coeff[0] = 6.18602391533329E-15;
                LP_coeff[1] = 3.71161434919998E-14;
                LP_coeff[2] = 9.27903587299994E-14;
                LP_coeff[3] = 1.23720478306666E-13;
                LP_coeff[4] = 9.27903587299994E-14;
                LP_coeff[5] = 3.71161434919998E-14;
                LP_coeff[6] = 6.18602391533329E-15;
                LP_coeff[7] = 1;
                LP_coeff[8] = -5.96680967883199;
                LP_coeff[9] = 14.8345987446352;
                LP_coeff[10] = -19.6702924101761;
                LP_coeff[11] = 14.67138159146;
                LP_coeff[12] = -5.83623253659371;
                LP_coeff[13] = 0.967354289506954;
            }
            else if (SampPerCycle == 1024)
            {
                LP_coeff[0] = 1.45716771982052E-16;
                LP_coeff[1] = 8.74300631892311E-16;
                LP_coeff[2] = 2.18575157973078E-15;
                LP_coeff[3] = 2.91433543964104E-15;
                LP_coeff[4] = 2.18575157973078E-15;
                LP_coeff[5] = 8.74300631892311E-16;
                LP_coeff[6] = 1.45716771982052E-16;
                LP_coeff[7] = 1;
                LP_coeff[8] = -5.98340483190962;
                LP_coeff[9] = 14.9171618033204;
                LP_coeff[10] = -19.8345981707508;
                LP_coeff[11] = 14.8348720139594;
                LP_coeff[12] = -5.91757256939441;
                LP_coeff[13] = 0.983541754775001;
            }

            return LP_coeff;
        }

        /// <summary>
        /// Only 256 samples per cycle gets a real table. Every other rate gets b0 = 1 and a0 = 1
        /// with all other entries zero. Filter_Waveform_Function then computes each sample as x[i]
        /// with no feedback, so samples pass through unchanged.
        /// </summary>
        public static double[] getAliasingButterworthCoeff(int SampPerCycle)
        {

            double[] LP_coeff = new double[14];

            // GAIN stays 1 unless the 256 table is chosen, so the scaling loop below leaves the
            // identity table as it is.
            double GAIN = 1;

            if (SampPerCycle == 256)
            {
                GAIN = 1.1214953271028036;
                LP_coeff[0] = 0.0023;
                LP_coeff[1] = 0.0135;
                LP_coeff[2] = 0.0338;
                LP_coeff[3] = 0.0451;
                LP_coeff[4] = 0.0338;
                LP_coeff[5] = 0.0135;
                LP_coeff[6] = 0.0023;
                LP_coeff[7] = 1;
                LP_coeff[8] = -2.9496;
                LP_coeff[9] = 4.8772;
                LP_coeff[10] = -5.0917;
                LP_coeff[11] = 3.5084;
                LP_coeff[12] = -1.5043;
                LP_coeff[13] = 0.322;
            }
            else
            {
                LP_coeff[0] = 1.0;
                LP_coeff[7] = 1.0;
            }

            // Scales only the numerator half (indices 0 to 6) and leaves the denominator, a0
            // included, untouched. For 256, b0 becomes 0.0023 * 1.1214953271028036 ≈ 0.00258.
            for (int i = 0; i < (LP_coeff.Length / 2); i++)
            {
                LP_coeff[i] = LP_coeff[i] * GAIN;
            }

            return LP_coeff;
        }

        /// <summary>
        /// The 10 entries give order 5: numerator at indices 0 to 4 and denominator at 5 to 9.
        /// Rates other than 32 to 1024 in powers of two return all zeros.
        /// </summary>
        public static double[] getWeighCoeff_Array(int SampPerCycle)
        {
            double[] WEI_coeff = new double[10];

            if (SampPerCycle == 32)
            {
                WEI_coeff[0] = 0.000313932563608232;
                WEI_coeff[1] =  3.00582530909921E-06;
                WEI_coeff[2] = -0.000624859301906255;
                WEI_coeff[3] = -3.00582531087557E-06;
                WEI_coeff[4] =  0.000310926738299133;
                WEI_coeff[5] = 1.0;
                WEI_coeff[6] = -3.91257165103547;
                WEI_coeff[7] = 5.74049296318921;
                WEI_coeff[8] = -3.74321208601717;
                WEI_coeff[9] = 0.915290992211382;
            }
            // This starts a new if chain instead of continuing the 32 branch. For 32 none of its
            // tests match, so the values written above survive.
            if (SampPerCycle == 64)
            {
                WEI_coeff[0] = 8.00306928452343E-05;
                WEI_coeff[1] = 3.84056186852888E-07;
                WEI_coeff[2] = -0.000159677329514274;
                WEI_coeff[3] = -3.84056176194747E-07;
                WEI_coeff[4] = 7.96466366584925E-05;
                WEI_coeff[5] = 1.0;
                WEI_coeff[6] = -3.95602116027069;
                WEI_coeff[7] = 5.86876211182356;
                WEI_coeff[8] = -3.86945324667203;
                WEI_coeff[9] = 0.956712309068387;
            }
            else if (SampPerCycle == 128)
            {
                WEI_coeff[0] = 2.02049372522994E-05;
                WEI_coeff[1] = 4.85385820425677E-08;
                WEI_coeff[2] = -4.03613359418742E-05;
                WEI_coeff[3] = -4.85385620585532E-08;
                WEI_coeff[4] = 2.01563986704789E-05;
                WEI_coeff[5] = 1.0;
                WEI_coeff[6] = -3.9779429856085;
                WEI_coeff[7] = 5.93400412869113;
                WEI_coeff[8] = -3.93417835492426;
                WEI_coeff[9] = 0.978117212723107;
            }
            else if (SampPerCycle == 256)
            {
                WEI_coeff[0] = 5.07613625488901E-06;
                WEI_coeff[1] = 6.10089845309858E-09;
                WEI_coeff[2] = -1.01461716175422E-05;
                WEI_coeff[3] = -6.10089267993885E-09;
                WEI_coeff[4] = 5.07003535599182E-06;
                WEI_coeff[5] = 1.0;
                WEI_coeff[6] = -3.98895440972587;
                WEI_coeff[7] = 5.96690708628024;
                WEI_coeff[8] = -3.96695082463548;
                WEI_coeff[9] = 0.988998148136513;
            }
            else if (SampPerCycle == 512)
            {
                WEI_coeff[0] = 1.27216221856852E-06;
                WEI_coeff[1] = 7.64722507540228E-10;
                WEI_coeff[2] = -2.5435597166279E-06;
                WEI_coeff[3] = -7.64719843004968E-10;
                WEI_coeff[4] = 1.271397496172E-06;
                WEI_coeff[5] = 1.0;
                WEI_coeff[6] = -3.99447291065656;
                WEI_coeff[7] = 5.98342970425418;
                WEI_coeff[8] = -3.98344066166114;
                WEI_coeff[9] = 0.994483868066993;
            }
            else if (SampPerCycle == 1024)
            {
                WEI_coeff[0] = 3.18432542556479E-07;
                WEI_coeff[1] = 9.57225410047613E-11;
                WEI_coeff[2] = -6.36769364348311E-07;
                WEI_coeff[3] = -9.57198764695022E-11;
                WEI_coeff[4] = 3.18336819127296E-07;
                WEI_coeff[5] = 1.0;
                WEI_coeff[6] = -3.99723537882293;
                WEI_coeff[7] = 5.9917088805405;
                WEI_coeff[8] = -3.99171162275039;
                WEI_coeff[9] = 0.99723812103303;
            }

            return WEI_coeff;
        }

        /// <summary>
        /// The 4 entries form a first-order section: b0, b1, a0, a1. Unsupported rates return four
        /// zeros.
        /// </summary>
        public static double[] getLPSlidingCoeff_Flicker(int SampPerCycle)
        {
            double[] LP_Trap_Coeff = new double[4];

            if (SampPerCycle == 32)
            {
                // Every row keeps b0 = b1 and a1 = -(1 - 2*b0); for 32, 1 - 2*0.000867302906292833
                // = 0.998265394187414. The DC gain (b0 + b1)/(1 + a1) is therefore 1, and a
                // constant input settles at its own value.
                LP_Trap_Coeff[0] = 0.000867302906292833;
                LP_Trap_Coeff[1] = 0.000867302906292833;
                LP_Trap_Coeff[2] = 1.0;
                LP_Trap_Coeff[3] = -0.998265394187414;
            }
            else if (SampPerCycle == 64)
            {
                LP_Trap_Coeff[0] = 0.000433839506623068;
                LP_Trap_Coeff[1] = 0.000433839506623068;
                LP_Trap_Coeff[2] = 1.0;
                LP_Trap_Coeff[3] = -0.999132320986754;
            }
            else if (SampPerCycle == 128)
            {
                LP_Trap_Coeff[0] = 0.000216966807484287;
                LP_Trap_Coeff[1] = 0.000216966807484287;
                LP_Trap_Coeff[2] = 1.0;
                LP_Trap_Coeff[3] = -0.999566066385031;
            }
            else if (SampPerCycle == 256)
            {
                LP_Trap_Coeff[0] = 0.000108495172390588;
                LP_Trap_Coeff[1] = 0.000108495172390588;
                LP_Trap_Coeff[2] = 1.0;
                LP_Trap_Coeff[3] = -0.999783009655219;
            }
            else if (SampPerCycle == 512)
            {
                LP_Trap_Coeff[0] = 5.42505289958806E-05;
                LP_Trap_Coeff[1] = 5.42505289958806E-05;
                LP_Trap_Coeff[2] = 1.0;
                LP_Trap_Coeff[3] = -0.999891498942008;
            }
            else if (SampPerCycle == 1024)
            {
                LP_Trap_Coeff[0] = 2.71260002779328E-05;
                LP_Trap_Coeff[1] = 2.71260002779328E-05;
                LP_Trap_Coeff[2] = 1.0;
                LP_Trap_Coeff[3] = -0.999945747999444;
            }

            return LP_Trap_Coeff;
        }

        /// <summary>
        /// Runs a direct-form recursive filter. For each sample i it sums b[j]*x[i-j] over the
        /// numerator, subtracts a[j]*y[i-j] for each denominator term after a0, and divides by a0.
        /// The first CarryVFilt_Array.Length positions of V are seeded from the carry and cut from
        /// the result, so the output holds VUnfilt.Length minus the carry length samples. A carry
        /// longer than VUnfilt gives a negative array size and throws.
        /// </summary>
        public static double[] Filter_Waveform_Function(double[] VUnfilt, //Voltage unfiltered array
                          double[] Coeff,//4 - 6 - 10 - 14,
                          double[] CarryVFilt_Array)
        {
            //Order of the filter
            int Order = Coeff.Length / 2;

            //Temporal variable to store the partial summations
            double Ysum = 0;

            //Array where the filter is applied
            double[] V = new double[VUnfilt.Length];

            //Filtered wave form to be returned
            double[] VFilt = new double[VUnfilt.Length - CarryVFilt_Array.Length];

            //Copy the content from the Carry Array            
            Array.Copy(CarryVFilt_Array, 0, V, 0, CarryVFilt_Array.Length);

            // Starting at Order-1 keeps i-j from going below index 0. Positions before that keep
            // their carry values, or zero, and serve as earlier outputs. Example: a 4-entry table
            // gives Order 2; with 10 input samples and a 1-sample carry, V[0] is the carry, i runs
            // from 1 to 9, and 9 samples are returned.
            for (int i = Order - 1; i < VUnfilt.Length; i++)
            { //Iterate in all the samples of the array

                //Reset the accumulator variable
                Ysum = 0;

                for (int j = 0; j < Order; j++)
                { //Summation of the numerator

                    Ysum = Ysum + VUnfilt[i - j] * Coeff[j];
                }

                V[i] = Ysum;

                for (int j = 1; j < Order; j++)
                { //Summation of the denominator
                    // Reads V[i-j], outputs already filtered or seeded from the carry, which makes
                    // the filter recursive. This is why V must be filled in increasing order of i.
                    V[i] = V[i] - V[i - j] * Coeff[Order + j];
                }

                //Divide the result from the Numerator summation by the denominator summation 
                V[i] = V[i] / Coeff[Order];
            }

            //Copy the filtered values after the carry part
            Array.Copy(V, CarryVFilt_Array.Length, VFilt, 0, VFilt.Length);

            return VFilt;
        }
    }
}
