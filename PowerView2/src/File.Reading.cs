/*
 * Builds one chart-ready float array, c, for the plot or report selected by bw.code, reading
 * logger records from the binary reader br or event blobs from tsuFile. The qualifier, tab type
 * and quantity choose a branch. Harmonic branches project stitched waveform cycles onto a shared
 * sine-angle table and then scale the magnitudes to percent of the fundamental or of the
 * root-sum-square. Other branches copy waveforms, event captures or per-record trend values into c
 * as consecutive channel blocks. A closing section picks units and a scale factor, may store
 * per-channel min/avg/max values and their times in reportTable, and wraps c into wc. Fields such
 * as data, sinThis, harmAngles, vScale, iScale, autoRatedI and bw.harms are changed along the way,
 * and cancellation is checked inside the loops.
 */
using ChartFX.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace PowerView2
{
    public partial class File
    {

        /// <summary>
        /// Takes the DoWork handler signature but does not read e. All output goes into c and, at
        /// the end, into the wc field. Inputs come from bw's fields (code, channel, startRecord,
        /// numRecord, recordsToShow, startCycle and the harmonic limits), and several branches also
        /// write back into bw.startRecord, bw.extraInfo and bw.harms.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Time Trends

            // bw.channel is used as an index into address[], spikeIndex[], sagIndex[] and
            // rushIndex[] and as an event number, so a negative value is clamped to 0 before any
            // branch reads it.
            if (bw.channel < 0) { bw.channel = 0; }
            // c starts as an empty array. A switch that falls to its default case assigns nothing,
            // so c stays empty, and the later code that uses c.Length still has a non-null array.
            Single[] c = new Single[0];
            // Moves the stream past its first 1024 bytes. Nearly every branch seeks to an
            // address[] entry before it reads, so this position only matters for a read made
            // without its own seek.
            br.BaseStream.Seek(1024, SeekOrigin.Begin);
            // recordCount is the running record index for the trend and THD loops. It starts at
            // bw.startRecord and goes up by one for each record processed, so address[recordCount]
            // walks forward through consecutive records.
            int recordCount = bw.startRecord;
            // A numRecord of zero is replaced with h1.numRecord. Loop bounds, progress steps and
            // report slicing all depend on this value.
            if (bw.numRecord == 0) { bw.numRecord = h1.numRecord; }
            // unit stays empty in every harmonic, waveform, event and vector branch. The
            // report-table section at the end runs only when a trend branch has set it.
            String unit = "";

            // This region is for handling the harmonics data
            if (bw.code.qualifier == QUALIFIER.HARMONICS)
            {
                // The harmonic spectrum is computed directly from raw waveform samples. The window
                // covers rts cycles, so each frequency bin is 1/rts of the fundamental wide, and
                // the fundamental sits at bin rts.
                if (bw.code.tabtype == TABTYPE.WAVEFORM) // Waveform Harmonics
                {
                    // Worked sizes with samplesPerCycle 128 and rts 2: renderSize is 256 samples
                    // in the window and arraySize is 128 bins. arraySize is half the window, the
                    // number of bins up to half the sample rate.
                    int rts = bw.recordsToShow;
                    int renderSize = h1.samplesPerCycle * rts;
                    // meanOrder is the record holding the first requested cycle. For example,
                    // startCycle 25 with numWave 10 gives floor(2.5) = 2, so reading starts at
                    // address[2].
                    int meanOrder = (int)Math.Floor((decimal)bw.startCycle / h1.numWave);
                    double divisor = 2 * Math.PI;
                    // arraySize is also the divisor that turns a projection sum into a peak
                    // amplitude. Summing x·sin over N samples of a sine with amplitude A gives
                    // A·N/2, and N/2 is arraySize.
                    int arraySize = (h1.samplesPerCycle / 2) * rts;  //Divided by 2 for speed
                    // These accumulators live outside the bin loop. Each one collects the squared
                    // magnitude of every stored bin for one channel, and the percent-of-RMS
                    // normalisation later takes their square roots.
                    Double componentReal = 0; Double componentImaginary = 0;
                    Double versusComponentReal = 0; Double versusComponentImaginary = 0;
                    Double auxComponentReal = 0; Double auxComponentImaginary = 0;
                    Double neutralComponentReal = 0; Double neutralComponentImaginary = 0;
                    int maxLoop = arraySize;
                    // This region is for pivoting data.
                    if (sinThis.Length != renderSize)
                    {
                        // The table is rebuilt only when its length differs from renderSize. A
                        // table of the same length built elsewhere in this method is kept as it
                        // is.
                        sinThis = new Double[renderSize];
                        // Entry j holds 2π·j/renderSize. Multiplying by (l+1) in the bin loop
                        // gives exactly l+1 full turns across the window, which is bin l+1.
                        for (int j = 0; j < renderSize; j++) { sinThis[j] = divisor * j / renderSize; }
                    }
                    #region Get waveform data

                    // Voltage harmonics. Up to four channel arrays are filled back to back over
                    // rts cycles, taken from as many consecutive records as needed.
                    if (bw.code.quantity == QUANTITY.VOLTAGE)
                    {
                        // Each array holds exactly renderSize samples, one window. Channels that
                        // are not present stay all zero and add nothing to the sums.
                        Single[] time1 = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        Single[] time2 = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        Single[] time3 = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        Single[] time4 = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        // Logger types 0 and 3 read the record plus its waveform section. Every
                        // other type uses a 512-byte buffer.
                        if (h1.loggerType==0 || h1.loggerType==3) { data = new Byte[recordLength + h1.numWave * h1.waveLength]; } else { data = new Byte[512]; }
                        // startIndex is the sample offset of the first requested cycle inside its
                        // record. For example, startCycle 2.5, samplesPerCycle 128 and numWave 10
                        // give round(320) % 1280 = 320.
                        int startIndex = (int)(Math.Round(bw.startCycle * h1.samplesPerCycle) % (h1.samplesPerCycle * h1.numWave));
                        // Reading data from the file and pivoting to arrays for analysis
                        float handleWaveThis = bw.recordsToShow;
                        int index = meanOrder;                        
                        float testLoop = 0;
                        // The loop counts in cycles, not records, and stops once testLoop reaches
                        // recordsToShow cycles.
                        while (testLoop < bw.recordsToShow)
                        {
                            if (bw.CancellationPending) { break; }
                            // address[index] gives the byte offset of record index. index starts
                            // at meanOrder and moves forward one record per pass.
                            br.BaseStream.Seek(address[index], SeekOrigin.Begin);
                            br.Read(data, 0, data.Length);
                            Record newRecord = InstantiateRecord(data);
                            // r is the number of cycles taken from this record. Trace with numWave
                            // 10, recordsToShow 12 and startIndex 320: r = min(10, 12) = 10, but
                            // 320/128 + 10 = 12.5 > 10, so r = 10 − 2.5 = 7.5 and 4.5 cycles
                            // remain. The next record starts at 0 and gives r = 4.5.
                            float r = h1.numWave; if (handleWaveThis < r) { r = handleWaveThis; } if (startIndex > 0 && (float)startIndex / h1.samplesPerCycle + r > h1.numWave) { r = h1.numWave - (float)startIndex / h1.samplesPerCycle; } handleWaveThis -= r; // ** Added to handle numCycles.
                            // Logger type 3 records take a per-channel scale from h1.vScales plus
                            // recordLength. Other types use the shared vScale and the wave count.
                            if (h1.loggerType != 3)
                            {
                                Single[] waveCh1 = newRecord.ReadWaveVoltage(vScale, h1.numWave, 1, false, h1.samplesPerCycle);
                                // The destination offset round(testLoop·samplesPerCycle) places
                                // this record's cycles right after the previous ones. With 7.5
                                // cycles already copied and 128 samples per cycle, the next copy
                                // starts at 960.
                                Array.Copy(waveCh1, startIndex, time1, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                // Channels 2 and 3 are read only when fakeVChan reaches them.
                                // Arrays for missing phases stay zero.
                                if (h1.fakeVChan > 1)
                                {
                                    Single[] waveCh2 = newRecord.ReadWaveVoltage(vScale, h1.numWave, 2, false, h1.samplesPerCycle);
                                    Array.Copy(waveCh2, startIndex, time2, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                    if (h1.fakeVChan > 2)
                                    {
                                        Single[] waveCh3 = newRecord.ReadWaveVoltage(vScale, h1.numWave, 3, false, h1.samplesPerCycle);
                                        Array.Copy(waveCh3, startIndex, time3, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                    }
                                }
                                // The fourth channel is read when numVChan is larger than
                                // fakeVChan or fakeVChan is above 3. It uses v4Scale instead of
                                // vScale.
                                if (h1.numVChan > h1.fakeVChan || h1.fakeVChan > 3)
                                {
                                    Single[] waveAux = newRecord.ReadWaveVoltage(v4Scale, h1.numWave, 4, false, h1.samplesPerCycle);
                                    Array.Copy(waveAux, startIndex, time4, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                }
                            } else // Logger is PQube 3
                            {
                                Single[] waveCh1 = newRecord.ReadWaveVoltage(h1.vScales[0], 1, false, h1.samplesPerCycle, recordLength);
                                Array.Copy(waveCh1, startIndex, time1, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                if (h1.fakeVChan > 1)
                                {
                                    Single[] waveCh2 = newRecord.ReadWaveVoltage(h1.vScales[1], 2, false, h1.samplesPerCycle, recordLength);
                                    Array.Copy(waveCh2, startIndex, time2, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                    if (h1.fakeVChan > 2)
                                    {
                                        Single[] waveCh3 = newRecord.ReadWaveVoltage(h1.vScales[2], 3, false, h1.samplesPerCycle, recordLength);
                                        Array.Copy(waveCh3, startIndex, time3, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                    }
                                }
                            }
                            // Only the first record starts mid-way. Later records are read from
                            // their first sample, so startIndex is reset after the first pass.
                            testLoop += r; startIndex = 0;
                            index++;
                        }
                        #endregion

                        // harmAngles is a field sized like c, one block of arraySize per channel.
                        // Bins at or below the magnitude threshold keep the array's default of 0.
                        harmAngles = new float[h1.numVChan * arraySize];
                        // c is laid out in channel blocks: channel 1 at 0, channel 2 at arraySize,
                        // channel 3 at 2·arraySize, and the fourth channel at arraySize·(numVChan
                        // − 1).
                        c = new Single[arraySize * h1.numVChan];
                        // The harmonic limits are converted into bin counts for the rts-cycle
                        // window. bw.maxHarm 50 with rts 2 gives 100 bins, and 2.5 rounds away
                        // from zero to 3.
                        int minHarm = (int)Math.Round(bw.minHarm * rts, MidpointRounding.AwayFromZero);
                        int maxHarm = (int)Math.Round(bw.maxHarm * rts, MidpointRounding.AwayFromZero);
                        float offset = 0;
                        // l is the zero-based bin index and the bin frequency is l+1 turns per
                        // window. Cancellation ends the loop early and leaves the rest of c at
                        // zero.
                        for (int l = 0; l < maxHarm; l++)
                        {
                            if (bw.CancellationPending) { break; }
                            // This is where harmonic calculation is done.                        
                            Double fundReal = 0; Double fundImaginary = 0;
                            Double neutralFundReal = 0; Double neutralFundImaginary = 0;
                            Double versusFundReal = 0; Double versusFundImaginary = 0;
                            Double auxFundReal = 0; Double auxFundImaginary = 0;
                            for (int j = 0; j < renderSize; j++)
                            {
                                // The sine projection feeds the variables named Real and the
                                // cosine projection feeds those named Imaginary. CalcAngle
                                // receives them in that order, so keep the pairing consistent if
                                // either is changed.
                                Double cosValue = Math.Sin((l + 1) * sinThis[j]);
                                Double sinValue = Math.Cos((l + 1) * sinThis[j]);
                                fundReal += time1[j] * cosValue;
                                fundImaginary += time1[j] * sinValue;
                                if (h1.fakeVChan > 1)
                                {
                                    neutralFundReal += time2[j] * cosValue;
                                    neutralFundImaginary += time2[j] * sinValue;
                                    if (h1.fakeVChan > 2)
                                    {
                                        versusFundReal += time3[j] * cosValue;
                                        versusFundImaginary += time3[j] * sinValue;
                                    }
                                }
                                if (h1.numVChan > h1.fakeVChan || h1.fakeVChan > 3)
                                {
                                    auxFundReal += time4[j] * cosValue;
                                    auxFundImaginary += time4[j] * sinValue;
                                }
                            }
                            // Dividing by arraySize (N/2) turns the sums into peak amplitude
                            // components. A pure sine of amplitude 100 in this bin gives magnitude
                            // 100.
                            fundReal /= arraySize;
                            fundImaginary /= arraySize;
                            Boolean unlock = false;
                            // Pass l = 0 always runs. Its phase becomes offset, the reference
                            // every later angle is measured against. When minHarm is above 1, l is
                            // moved to minHarm − 1 and nothing is stored, so the loop's increment
                            // resumes at index minHarm. For example, minHarm 4 next stores c[4].
                            if (l == 0)
                            {
                                offset = CalcAngle(fundReal, fundImaginary);
                                if (minHarm > 1) { l = minHarm - 1; unlock = true; }
                            }
                            if (!unlock)
                            {
                                // version is the squared magnitude. Its square root goes into c,
                                // and the square itself is added into componentReal for the
                                // root-sum-square used by the percent-of-RMS mode.
                                Double version = (fundReal * fundReal + fundImaginary * fundImaginary);                                
                                float tmpSqrt = (float)Math.Sqrt(version);
                                float newScale = 0;
                                c[l] = tmpSqrt;

                                componentReal += version;
                                // The angle is computed only when the magnitude is above 0.002.
                                // Near-empty bins keep angle 0 instead of a phase driven by noise.
                                if (Math.Abs(tmpSqrt) > .002)
                                {
                                    // CalcAngle takes the reference offset and the order l+1. The
                                    // result can fall outside ±180 and is wrapped on the next
                                    // line.
                                    newScale = CalcAngle(fundReal, fundImaginary, offset, l + 1);
                                    // The two loops bring the angle into (−180, 180]. For example,
                                    // 190 becomes −170 and −180 becomes 180.
                                    for (; newScale <= -180; newScale += 360) { }; for (; newScale > 180; newScale -= 360) { };
                                    harmAngles[l] = newScale;
                                }
                                if (h1.fakeVChan > 1)
                                {
                                    // The neutral-named sums belong to the second channel, and
                                    // their magnitudes fill the second block of c at arraySize +
                                    // l.
                                    neutralFundReal /= arraySize;
                                    neutralFundImaginary /= arraySize;
                                    Double temporary = (neutralFundReal * neutralFundReal + neutralFundImaginary * neutralFundImaginary);
                                    tmpSqrt = (float)Math.Sqrt(temporary);
                                    c[arraySize + l] = tmpSqrt;
                                    neutralComponentReal += temporary;
                                    if (Math.Abs(tmpSqrt) > .002){ 
                                        newScale = CalcAngle(neutralFundReal, neutralFundImaginary, offset, l + 1);
                                        for (; newScale <= -180; newScale += 360) { }; for (; newScale > 180; newScale -= 360) { };
                                        harmAngles[arraySize + l] = newScale;
                                    }
                                    if (h1.fakeVChan > 2)
                                    {
                                        // The versus-named sums are the third channel and fill the
                                        // block at 2·arraySize.
                                        versusFundReal /= arraySize;
                                        versusFundImaginary /= arraySize;
                                        Double temporary2 = (versusFundReal * versusFundReal + versusFundImaginary * versusFundImaginary);
                                        tmpSqrt = (float)Math.Sqrt(temporary2);
                                        c[arraySize * 2 + l] = tmpSqrt;
                                        versusComponentReal += temporary2;
                                        if (Math.Abs(tmpSqrt) > .002){ 
                                            newScale = CalcAngle(versusFundReal, versusFundImaginary, offset, l + 1);
                                            for (; newScale <= -180; newScale += 360) { }; for (; newScale > 180; newScale -= 360) { };
                                            harmAngles[arraySize * 2 + l] = newScale;
                                        }
                                    }
                                }
                                if (h1.numVChan > h1.fakeVChan || h1.fakeVChan > 3)
                                {
                                    auxFundReal /= arraySize;
                                    auxFundImaginary /= arraySize;
                                    Double temporary2 = (auxFundReal * auxFundReal + auxFundImaginary * auxFundImaginary);
                                    tmpSqrt = (float)Math.Sqrt(temporary2);
                                    // The fourth-channel block is placed at numVChan − 1, which is
                                    // the last block whatever the number of phases. With two
                                    // phases and four as numVChan, it lands at 3·arraySize.
                                    c[arraySize * (h1.numVChan - 1) + l] = tmpSqrt;
                                    auxComponentReal += temporary2;
                                    if (Math.Abs(tmpSqrt) > .002){ 
                                        newScale = CalcAngle(auxFundReal, auxFundImaginary, offset, l + 1);
                                        for (; newScale <= -180; newScale += 360) { }; for (; newScale > 180; newScale -= 360) { };
                                        harmAngles[arraySize * (h1.numVChan - 1) + l] = newScale;
                                    }
                                }
                            }
                        }

                        // This is for calculating harmonics with respect to when the RMS values of the data has been requessted
                        if (bw.showDC)
                        {
                            // With showDC set, a DC term is placed at the front of each channel's
                            // block, and every block grows by one entry.
                            Single sqrt2 = (float) Math.Sqrt(2);
                            Single[] vec1 = new Single[h1.numVChan];
                            Single sum = 0;
                            // sum is the plain total of the channel's samples, made positive and
                            // scaled by √2. The inserted value is that figure divided by the
                            // sample count.
                            for (int i = 0; i < time1.Length; i++) { sum += time1[i]; } sum = Math.Abs(sum * sqrt2);
                            vec1[0] = sum;
                            // typeCount is the block length before insertion. Each earlier insert
                            // moves later blocks by one, so block k goes in at typeCount·k + k.
                            // With 128 bins the inserts go at 0, 129, 258 and 387.
                            int typeCount = c.Length / h1.numVChan;
                            // The list allows inserts in the middle. c is replaced afterwards with
                            // an array longer by the number of inserted channels.
                            List<Single> store = c.ToList();
                            store.Insert(0, sum / time1.Length);
                            sum = 0;
                            if (h1.numVChan > 1)
                            {
                                for (int i = 0; i < time2.Length; i++) { sum += time2[i]; } sum = Math.Abs(sum * sqrt2);
                                vec1[1] = sum;
                                store.Insert(typeCount + 1, sum / time1.Length);
                                sum = 0;
                                if (h1.numVChan > 2)
                                {
                                    for (int i = 0; i < time3.Length; i++) { sum += time3[i]; } sum = Math.Abs(sum * sqrt2);
                                    vec1[2] = sum;
                                    store.Insert((typeCount * 2) + 2, sum / time1.Length);
                                    sum = 0;
                                    if (h1.numVChan > 3)
                                    {
                                        for (int i = 0; i < time4.Length; i++) { sum += time4[i]; } sum = Math.Abs(sum * sqrt2);
                                        vec1[3] = sum;
                                        store.Insert((typeCount * 3) + 3, sum / time1.Length);
                                    }
                                }
                            }
                            c = store.ToArray();                            
                        }
                    }
                    else if (bw.code.quantity == QUANTITY.CURRENT)
                    {
                        // This is to repopulate all the current data used in the next region with sine to get the harmoncis from waveforms.
                        Single[] time1 = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        Single[] time2 = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        Single[] time3 = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        Single[] time4 = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        // time1v collects channel-1 voltage for the same window. Its bin-1 phase
                        // becomes the reference, so current angles are given relative to voltage.
                        Single[] time1v = new Single[bw.recordsToShow * h1.samplesPerCycle];
                        // Logger types 0, 1 and 3 size the buffer here. Other types reuse
                        // whatever data was sized before.
                        if (h1.loggerType == 0 || h1.loggerType == 3) { data = new Byte[recordLength + h1.numWave * h1.waveLength]; } else if (h1.loggerType == 1) { data = new Byte[512]; }
                        float handleWaveThis = bw.recordsToShow;
                        // The same start-offset and record-stitching rules as in the voltage
                        // branch apply here.
                        int startIndex = (int)(Math.Round(bw.startCycle * h1.samplesPerCycle) % (h1.samplesPerCycle * h1.numWave));
                        int index = meanOrder;
                        float testLoop = 0;
                        while (testLoop < bw.recordsToShow)
                        {
                            if (bw.CancellationPending) { break; }
                            br.BaseStream.Seek((long)address[index], SeekOrigin.Begin);
                            br.Read(data, 0, data.Length);
                            Record newRecord = InstantiateRecord(data);
                            // The cycle count per record follows the voltage trace: a partial
                            // first record, then whole records, then a trimmed last one.
                            float r = h1.numWave; if (handleWaveThis < r) { r = handleWaveThis; } if (startIndex > 0 && (float)startIndex / h1.samplesPerCycle + r > h1.numWave) { r = h1.numWave - (float)startIndex / h1.samplesPerCycle; } // ** Added to handle numCycles.
                            handleWaveThis -= r; // ** Added to handle numCycles
                            if (h1.loggerType != 3)
                            {
                                // Current channels are read with iScale and channel-1 voltage is
                                // read alongside. Channels after 1 are gated on fakeIChan, and the
                                // fourth on numIChan against fakeIChan.
                                Single[] waveCh1 = newRecord.ReadWaveCurrent(iScale, h1.numWave, 1, false, h1.samplesPerCycle);
                                Array.Copy(waveCh1, startIndex, time1, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(Math.Round(r * h1.samplesPerCycle)));
                                Single[] waveCh1v = newRecord.ReadWaveVoltage(iScale, h1.numWave, 1, false, h1.samplesPerCycle); // Get waveform voltages to calc THD
                                Array.Copy(waveCh1v, startIndex, time1v, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                if (h1.fakeIChan > 1)
                                {
                                    Single[] waveCh2 = newRecord.ReadWaveCurrent(iScale, h1.numWave, 2, false, h1.samplesPerCycle);
                                    Array.Copy(waveCh2, startIndex, time2, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(Math.Round(r * h1.samplesPerCycle)));
                                    if (h1.fakeIChan > 2)
                                    {
                                        Single[] waveCh3 = newRecord.ReadWaveCurrent(iScale, h1.numWave, 3, false, h1.samplesPerCycle);
                                        Array.Copy(waveCh3, startIndex, time3, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(Math.Round(r * h1.samplesPerCycle)));
                                    }
                                }
                                if (h1.numIChan > h1.fakeIChan || h1.fakeIChan > 3)
                                {
                                    Single[] waveAux = newRecord.ReadWaveCurrent(i4Scale, h1.numWave, 4, false, h1.samplesPerCycle);
                                    Array.Copy(waveAux, startIndex, time4, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(Math.Round(r * h1.samplesPerCycle)));
                                }
                            }
                            else // Logger is PQube 3
                            {
                                // Logger type 3 reads each current channel with its own entry from
                                // h1.iScales and reads voltage with h1.vScales[0].
                                Single[] waveCh1 = newRecord.ReadWaveCurrent(h1.iScales[0], 1, false, h1.samplesPerCycle, recordLength);
                                Array.Copy(waveCh1, startIndex, time1, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(Math.Round(r * h1.samplesPerCycle)));
                                Single[] waveCh1v = newRecord.ReadWaveVoltage(h1.vScales[0], 1, false, h1.samplesPerCycle, recordLength);
                                Array.Copy(waveCh1v, startIndex, time1v, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(r * h1.samplesPerCycle));
                                if (h1.fakeIChan > 1)
                                {
                                    Single[] waveCh2 = newRecord.ReadWaveCurrent(h1.iScales[1], 2, false, h1.samplesPerCycle, recordLength);
                                    Array.Copy(waveCh2, startIndex, time2, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(Math.Round(r * h1.samplesPerCycle)));                                    
                                    if (h1.fakeIChan > 2)
                                    {
                                        Single[] waveCh3 = newRecord.ReadWaveCurrent(h1.iScales[2], 3, false, h1.samplesPerCycle, recordLength);
                                        Array.Copy(waveCh3, startIndex, time3, (int)Math.Round(testLoop * h1.samplesPerCycle), (int)(Math.Round(r * h1.samplesPerCycle)));
                                    }
                                }
                            }
                            testLoop += r; startIndex = 0;
                            index++;
                        }

                        // Same block layout as the voltage case, sized by numIChan. harmAngles is
                        // reallocated to match.
                        c = new Single[arraySize * h1.numIChan];
                        // Math.Round here uses the default round-half-to-even, so 2.5 becomes 2.
                        // The voltage branch rounds the same value to 3.
                        int minHarm = (int)Math.Round(bw.minHarm * rts);
                        int maxHarm = (int)Math.Round(bw.maxHarm * rts);
                        harmAngles = new Single[arraySize * h1.numIChan];
                        float offset = 0;
                        for (int l = 0; l < maxHarm; l++)
                        {
                            if (bw.CancellationPending) { break; }
                            // This is where harmonic calculation is done.
                            Double fundReal = 0; Double fundImaginary = 0;
                            Double neutralFundReal = 0; Double neutralFundImaginary = 0;
                            Double versusFundReal = 0; Double versusFundImaginary = 0;
                            Double auxFundReal = 0; Double auxFundImaginary = 0;
                            // The VI sums project the channel-1 voltage and are used only on pass
                            // l = 0 to set the reference phase.
                            Double fundRealVI = 0; Double fundImaginaryVI = 0;
                            for (int j = 0; j < renderSize; j++)
                            {
                                var cosValue = Math.Sin((l + 1) * sinThis[j]);
                                var sinValue = Math.Cos((l + 1) * sinThis[j]);
                                fundReal += time1[j] * cosValue;
                                fundImaginary += time1[j] * sinValue;
                                fundRealVI += time1v[j] * cosValue;
                                fundImaginaryVI += time1v[j] * sinValue;
                                if (h1.fakeIChan > 1)
                                {
                                    neutralFundReal += time2[j] * cosValue;
                                    neutralFundImaginary += time2[j] * sinValue;
                                    if (h1.fakeIChan > 2)
                                    {
                                        versusFundReal += time3[j] * cosValue;
                                        versusFundImaginary += time3[j] * sinValue;
                                    }
                                }
                                if (h1.numIChan > h1.fakeIChan || h1.fakeIChan > 3)
                                {
                                    auxFundReal += time4[j] * cosValue;
                                    auxFundImaginary += time4[j] * sinValue;
                                }
                            }
                            fundReal /= arraySize;
                            fundImaginary /= arraySize;
                            Boolean unlock = false;
                            if (l == 0)
                            {
                                // The reference comes from the voltage, not the current, so a
                                // current in phase with its voltage reads about 0 degrees.
                                offset = CalcAngle(fundRealVI, fundImaginaryVI);
                                if (minHarm > 1) { l = minHarm - 1; unlock = true; }
                            }
                            if (!unlock)
                            {
                                // The storing block mirrors the voltage case: squared magnitude
                                // into componentReal, the magnitude into c, and the wrapped angle
                                // into harmAngles when the magnitude is above 0.002.
                                Double version = (Double)(fundReal * fundReal + fundImaginary * fundImaginary);
                                float tmpSqrt = (float) Math.Sqrt(version);
                                float newScale = 0;
                                c[l] = tmpSqrt;

                                componentReal += version;
                                if (Math.Abs(tmpSqrt) > .002) { 
                                    newScale = CalcAngle(fundReal, fundImaginary, offset, l + 1);
                                    for (; newScale <= -180; newScale += 360) { }; for (; newScale > 180; newScale -= 360) { };
                                    harmAngles[l] = newScale;
                                }
                                if (h1.fakeIChan > 1)
                                {
                                    neutralFundReal /= arraySize;
                                    neutralFundImaginary /= arraySize;
                                    Double temporary = (neutralFundReal * neutralFundReal + neutralFundImaginary * neutralFundImaginary);
                                    tmpSqrt = (float)Math.Sqrt(temporary);
                                    c[arraySize + l] = tmpSqrt;
                                    neutralComponentReal += temporary;
                                    if (Math.Abs(tmpSqrt) > .002){ 
                                        newScale = CalcAngle(neutralFundReal, neutralFundImaginary, offset, l + 1);
                                        for (; newScale <= -180; newScale += 360) { }; for (; newScale > 180; newScale -= 360) { };
                                        harmAngles[arraySize + l] = newScale;
                                    }
                                    if (h1.fakeIChan > 2)
                                    {
                                        versusFundReal /= arraySize;
                                        versusFundImaginary /= arraySize;
                                        Double temporary2 = (versusFundReal * versusFundReal + versusFundImaginary * versusFundImaginary);
                                        tmpSqrt = (float)Math.Sqrt(temporary2);
                                        c[arraySize * 2 + l] = tmpSqrt;
                                        versusComponentReal += temporary2;
                                        if (Math.Abs(tmpSqrt) > .002){ 
                                            newScale = CalcAngle(versusFundReal, versusFundImaginary, offset, l + 1);
                                            for (; newScale <= -180; newScale += 360) { }; for (; newScale > 180; newScale -= 360) { };
                                            harmAngles[arraySize * 2 + l] = newScale;
                                        }
                                    }
                                }
                                if (h1.numIChan > h1.fakeIChan || h1.fakeIChan > 3)
                                {
                                    auxFundReal /= arraySize;
                                    auxFundImaginary /= arraySize;
                                    Double temporary2 = (auxFundReal * auxFundReal + auxFundImaginary * auxFundImaginary);
                                    tmpSqrt = (float)Math.Sqrt(temporary2);
                                    // The fourth current channel goes into the last block,
                                    // numIChan − 1.
                                    c[arraySize * (h1.numIChan - 1) + l] = tmpSqrt;
                                    auxComponentReal += temporary2;
                                    if (Math.Abs(tmpSqrt) > .002){ 
                                        newScale = CalcAngle(auxFundReal, auxFundImaginary, offset, l + 1);
                                        for (; newScale <= -180; newScale += 360) { }; for (; newScale > 180; newScale -= 360) { };
                                        harmAngles[arraySize * (h1.numIChan - 1) + l] = newScale;
                                    }
                                }
                            }
                        }

                        // This is for calculating harmonics with respect to when the RMS values of the data has been requessted
                        if (bw.showDC)
                        {
                            // The DC handling matches the voltage branch, except that the channel
                            // count used for inserts is numIChan.
                            Single sqrt2 = (float) Math.Sqrt(2);
                            Single[] vec1 = new Single[h1.numIChan];
                            Single sum = 0;
                            for (int i = 0; i < time1.Length; i++) { sum += time1[i]; } sum = Math.Abs(sum * sqrt2);
                            vec1[0] = sum;
                            // typeCount again offsets each later insert by one for every block
                            // already grown.
                            int typeCount = c.Length / h1.numIChan;
                            List<Single> store = c.ToList();
                            store.Insert(0, sum / time1.Length);
                            sum = 0;
                            if (h1.numIChan > 1)
                            {
                                for (int i = 0; i < time2.Length; i++) { sum += time2[i]; } sum = Math.Abs(sum * sqrt2);
                                vec1[1] = sum;
                                store.Insert(typeCount + 1, sum / time1.Length);
                                sum = 0;
                                if (h1.numIChan > 2)
                                {
                                    for (int i = 0; i < time3.Length; i++) { sum += time3[i]; } sum = Math.Abs(sum * sqrt2);
                                    vec1[2] = sum;
                                    store.Insert((typeCount * 2) + 2, sum / time1.Length);
                                    sum = 0;
                                    if (h1.numIChan > 3)
                                    {
                                        for (int i = 0; i < time4.Length; i++) { sum += time4[i]; } sum = Math.Abs(sum * sqrt2);
                                        vec1[3] = sum;
                                        store.Insert((typeCount * 3) + 3, sum / time1.Length);
                                    }
                                }
                            }
                            c = store.ToArray();                            
                        }

                    }
                    // upLimitT is the number of phase channels normalised below: fakeVChan for
                    // voltage, fakeIChan for current.
                    int upLimitT = h1.fakeVChan; if (bw.code.quantity == QUANTITY.CURRENT) { upLimitT = h1.fakeIChan; };
                    int copy = h1.fakeIChan;

                    #region percent first harmonic
                    // second_qualifier 0 selects percent of fundamental. Each channel's block is
                    // divided by its own fundamental bin.
                    if (!bw.CancellationPending && (int)bw.code.second_qualifier == 0)
                    {                        
                        // The fundamental of an rts-cycle window is bin rts, which is index rts −
                        // 1. With rts 3 that is c[2], or c[3] once a DC entry has been inserted.
                        int firstHarmOffset = rts - 1;
                        // With showDC, both the fundamental index and the block length move up by
                        // one to follow the inserted DC entry.
                        if (bw.showDC) { firstHarmOffset = firstHarmOffset + 1; arraySize = arraySize + 1; }
                        // Each divisor is the block's fundamental magnitude. A channel whose
                        // divisor is not positive has its whole block set to 0.
                        float divisor_1 = c[firstHarmOffset];
                        float divisor_2 = 0;
                        float divisor_3 = 0;
                        float divisor_4 = 0;

                        if (upLimitT > 1) { divisor_2 = c[arraySize + firstHarmOffset]; 
                            if (upLimitT > 2) { divisor_3 = c[arraySize * 2 + firstHarmOffset]; } }
                        // The fourth-channel divisor is read when more than three phases exist or
                        // IsCh4On() is true.
                        if (upLimitT > 3 || IsCh4On()) 
                        {
                            // The aux block is at numVChan - 1 or numIChan - 1. When the plotted
                            // quantity has an extra channel beyond the phases, the index moves one
                            // block further.
                            int temp_h = upLimitT - 1; if (bw.code.quantity == QUANTITY.CURRENT ? h1.numIChan > copy : h1.numVChan > h1.fakeVChan) { temp_h = upLimitT; }
                            // The extra channel's block lies one further when the plotted quantity
                            // has more channels than phases. Otherwise it sits just after the last
                            // phase block.
                            divisor_4 = c[arraySize * temp_h + firstHarmOffset];
                        }

                        for (int i = 0; i < arraySize; i++)
                        {
                            // Example: fundamental 230 and a bin of 11.5 give |11.5/230|·100 = 5
                            // percent. The fundamental itself becomes 100.
                            if (divisor_1 > 0) { c[i] = Math.Abs(c[i] / divisor_1) * 100;  } else { c[i] = 0;  }
                        }
                        
                        if (upLimitT > 1)
                        {
                            for (int i = 0; i < arraySize; i++)
                            {
                                if (divisor_2 > 0) { c[arraySize + i] = Math.Abs(c[arraySize + i] / divisor_2) * 100;  } else { c[arraySize + i] = 0;  }
                            }
                            if (upLimitT > 2)
                            {
                                int crunch = arraySize * 2;
                                for (int i = 0; i < arraySize; i++)
                                {
                                    if (divisor_3 > 0) { c[crunch + i] = Math.Abs(c[crunch + i] / divisor_3) * 100;  } else { c[crunch + i] = 0;  }
                                }
                            }
                        }
                        if (upLimitT > 3 || IsCh4On())
                        {

                            int temp_h = upLimitT - 1; if (bw.code.quantity == QUANTITY.CURRENT ? h1.fakeIChan < h1.numIChan : h1.numVChan > h1.fakeVChan) { temp_h = upLimitT; }
                            // crunch is the start of the fourth channel's block, chosen with the
                            // same rule as the divisor above.
                            int crunch = arraySize * (temp_h);
                            for (int i = 0; i < arraySize; i++)
                            {
                                if (divisor_4 > 0) { c[crunch + i] = Math.Abs(c[crunch + i] / divisor_4) * 100; }
                                else { c[crunch+i] = 0; }
                            }
                        }                        
                    }

                    #endregion
                    #region Perciet w/ respect to rms
                    else if (!bw.CancellationPending && bw.code.second_qualifier == SECOND_QUALIFIER.PERCENT_RMS)
                    {
                        // The RMS mode also covers the inserted DC entry by widening the block,
                        // and it shrinks the block back at the end.
                        arraySize = arraySize + Convert.ToInt16(bw.showDC);
                        // The square root of each summed squared magnitude is the channel's
                        // root-sum-square over the stored bins. Bins of 3 and 4 give 5, so they
                        // become 60 and 80 percent.
                        componentReal = Math.Sqrt(componentReal);
                        neutralComponentReal = Math.Sqrt(neutralComponentReal);
                        versusComponentReal = Math.Sqrt(versusComponentReal);
                        auxComponentReal = Math.Sqrt(auxComponentReal);

                        int crunch = arraySize * (upLimitT - 1);
                        for (int i = 0; i < arraySize; i++)
                        {
                            // A channel with a total of zero has its block set to 0 instead of
                            // being divided.
                            if (componentReal > 0) { c[i] = Math.Abs(c[i] / (Single)componentReal) * 100; }
                            else { c[i] = 0; }
                        }
                        if (upLimitT > 1)
                        {
                            for (int i = 0; i < arraySize; i++)
                            {
                                if (neutralComponentReal > 0) { c[arraySize + i] = Math.Abs(c[arraySize + i] / (Single)neutralComponentReal) * 100; }
                                else { c[arraySize + i] = 0; }
                            }
                        }
                        if (upLimitT > 2)
                        {
                            crunch = arraySize * 2;
                            for (int i = 0; i < arraySize; i++)
                            {
                                if (versusComponentReal > 0) { c[crunch + i] = Math.Abs(c[crunch + i] / (Single)versusComponentReal) * 100; }
                                else { c[crunch + i] = 0; }
                            }
                        }

                        if (upLimitT > 3 || IsCh4On())
                        {
                            int temp_h = upLimitT - 1;
                            // The shift of the fourth block here depends only on numIChan
                            // exceeding fakeIChan (copy), whatever the quantity.
                            if (h1.numIChan > copy) { temp_h = upLimitT; }
                            crunch = arraySize * (temp_h);
                            
                            for (int i = 0; i < arraySize; i++)
                            {
                                if (auxComponentReal > 0) { c[crunch + i] = Math.Abs(c[crunch + i] / (Single) auxComponentReal) * 100; }
                                else { c[crunch + i] = 0; }
                            }
                        }

                        // arraySize goes back to its bin count.
                        arraySize = arraySize - (Convert.ToInt16(bw.showDC));
                    }
                    #endregion

                }
                else if ((int)bw.code.tabtype == 0) // THD|TDD|K
                {
                    #region Harmonic mean from successive recordset(s)

                    #region RTS Option
                    // THD-type trends. For each record and channel, the selected harmonics are
                    // computed from that record's waveform.
                    int renderSize = h1.samplesPerCycle * bw.recordsToShow;
                    #endregion

                    // Progress is reported about every hundredth of the records. With 250 records,
                    // renderCount is 3, and progress is reported at records 0, 3, 6 and so on.
                    int renderCount = (int)Math.Ceiling(bw.numRecord / 100.0);
                    // sum and sum2 hold one sine and one cosine projection per requested harmonic,
                    // and are reset for every channel.
                    Double[] sum = new Double[bw.harms.Length];
                    Double[] sum2 = new Double[bw.harms.Length];
                    Double divisor = 2 * Math.PI;
                    // arraySize is again half the window and is used as the amplitude divisor.
                    int arraySize = h1.samplesPerCycle / 2 * bw.recordsToShow; //Divided by 2 for speed

                    // maxI is the scale used to read the waveform. The fourth-channel scale is
                    // used for the THDR4 channel choice, and the current scale for any non-voltage
                    // quantity.
                    float maxI = vScale;
                    if (bw.channel == CURRENTCHANNEL.THDR4) {
                        if (bw.code.quantity == QUANTITY.VOLTAGE) { maxI = v4Scale; } else { maxI = i4Scale; }
                    } else if (bw.code.quantity != QUANTITY.VOLTAGE) { maxI = iScale; }

                    // Every record read here is the record plus its waveform section.
                    data = new Byte[recordLength + h1.numWave * h1.waveLength];

                    #region RTS Harmonic Pivot

                    // bw.harms is scaled in place to bin numbers for the multi-cycle window, and
                    // divided back only when the run was not cancelled. A cancelled run leaves
                    // bw.harms scaled.
                    if (bw.recordsToShow > 1) { for (int i = 0; i < bw.harms.Length; i++) { bw.harms[i] = bw.harms[i]*bw.recordsToShow; } }
                                            
                    if (sinThis.Length != renderSize) { sinThis = new double[renderSize];
                        // This table uses (j+1), so entry j is 2π(j+1)/renderSize, one step ahead
                        // of the waveform table.
                        for (int j = 0; j < renderSize; j++) { sinThis[j] = divisor * (j + 1) / renderSize; }
                    }

                    #endregion
                    Single[] data_2 = new Single[bw.numRecord];
                    // Normally only the channel in bw.channel is processed. The THDTIME choice
                    // widens this to channels 1 through numVChan or numIChan and resizes c to one
                    // block per channel.
                    int firstChannel = bw.channel;
                    int lastChannel = bw.channel;
                                        
                    c = new float[bw.numRecord * bw.harms.Length];
                    if (bw.channel == CURRENTCHANNEL.THDTIME) // Get all data when THDTIME is an option.
                    {
                        if (bw.code.quantity == QUANTITY.VOLTAGE)
                        {
                            c = new float[bw.numRecord * h1.numVChan];
                            lastChannel = h1.numVChan;
                        } else
                        {
                            c = new float[bw.numRecord * h1.numIChan];
                            lastChannel = h1.numIChan;
                        }
                        firstChannel = 1;
                    }

                    // i0 is the output position within each block. recordCount moves the file
                    // position one record at a time from bw.startRecord.
                    for (int i0 = 0; i0 < bw.numRecord; i0++)
                    {
                        if (bw.CancellationPending) { break; }
                        // −999 marks "fundamental not yet known". It is replaced either before the
                        // harmonic loop or by the harmonic equal to numWave.
                        Single nFund = -999;

                        br.BaseStream.Seek((Int64)address[recordCount], SeekOrigin.Begin);
                        br.Read(data, 0, data.Length);
                        Record newRecord = InstantiateRecord(data);
                        for (int i = firstChannel; i <= lastChannel; i++)
                        {
                            
                            // This section is to get fundamental for whatever I need from the data
                            if ((int)bw.code.second_qualifier == 0 && (bw.harms.Contains(h1.numWave) == false))
                            {
                                // When the harmonics list lacks numWave, the fundamental is
                                // computed separately as bin 1 of the waveform, then divided by
                                // arraySize and combined into a magnitude.
                                float[] hey;
                                if (bw.code.quantity == QUANTITY.VOLTAGE)
                                {
                                    hey = CalcComponents(1, renderSize, newRecord.ReadWaveVoltage(vScale, h1.numWave, i, false, h1.samplesPerCycle));
                                }
                                else
                                {
                                    hey = CalcComponents(1, renderSize, newRecord.ReadWaveCurrent(iScale, h1.numWave, i, false, h1.samplesPerCycle));
                                }
                                hey[0] = hey[0] / arraySize;
                                hey[1] = hey[1] / arraySize;
                                nFund = (float)Math.Sqrt(hey[0] * hey[0] + hey[1] * hey[1]);
                            } else if (bw.code.second_qualifier == SECOND_QUALIFIER.PERCENT_RMS)
                            {
                                if (bw.code.quantity == QUANTITY.VOLTAGE)
                                {
                                    // The AC reading holds three values per channel. Index i·3 − 2
                                    // is the middle one: 1 for channel 1 and 4 for channel 2.
                                    nFund = newRecord.ReadACVoltage(vScale, h1.numVChan, v4Scale)[i * 3 - 2];
                                }
                                else
                                {
                                    nFund = newRecord.ReadACCurrent(iScale, h1.numIChan, i4Scale)[i * 3 - 2];
                                }
                            }
                            // data_2 is replaced for each channel with that channel's waveform,
                            // read with maxI.
                            if (bw.code.quantity == QUANTITY.VOLTAGE)
                            {
                                data_2 = newRecord.ReadWaveVoltage(maxI, h1.numWave, i, false, h1.samplesPerCycle);
                            }
                            else
                            {
                                data_2 = newRecord.ReadWaveCurrent(maxI, h1.numWave, i, false, h1.samplesPerCycle);
                            }

                            for (int a = 0; a < bw.harms.Length; a++) { sum[a] = 0; sum2[a] = 0; }
                            // valueArray holds the rounded, already scaled harmonic numbers, so
                            // harmonic 3 with rts 2 projects on bin 6.
                            int[] valueArray = new int[bw.harms.Length]; for (int a = 0; a < valueArray.Length; a++) { valueArray[a] = (int)Math.Round(bw.harms[a]); }
                            // Samples form the outer loop and harmonics the inner one, so each
                            // sample is read once for all requested harmonics.
                            for (int j = 0; j < renderSize; j++)
                            {
                                for (int k = 0; k < bw.harms.Length; k++)
                                {
                                    Double tmp1 = Math.Sin(valueArray[k] * sinThis[j]);
                                    Double tmp2 = Math.Cos(valueArray[k] * sinThis[j]);
                                    sum[k] = sum[k] + (data_2[j] * tmp1);
                                    sum2[k] = sum2[k] + (data_2[j] * tmp2);
                                }
                            }

                            for (int k = 0; k < bw.harms.Length; k++)
                            {
                                // The same N/2 division as in the waveform branch turns the sums
                                // into peak amplitudes, and their root-sum-square is the harmonic
                                // magnitude.
                                sum[k] = sum[k] / arraySize;
                                sum2[k] = sum2[k] / arraySize;
                                float temp = (float)Math.Sqrt(sum[k] * sum[k] + sum2[k] * sum2[k]);
                                float peg = temp;
                                if ((int)bw.code.second_qualifier == 0)
                                {
                                    // If the harmonics list includes numWave, nFund is taken from
                                    // that entry when the loop reaches it. Every entry is then
                                    // divided by nFund and expressed as a percent.
                                    if (nFund == -999 && valueArray[k] == h1.numWave) { nFund = temp; }
                                    peg = (float)((temp / nFund) * 100);
                                }
                                else if (bw.code.second_qualifier == SECOND_QUALIFIER.PERCENT_RMS)
                                {
                                    // In the percent-of-RMS mode the result is capped at 100 when
                                    // a harmonic reaches or exceeds the RMS value.
                                    if (temp >= nFund) { peg = 100; }
                                    else { peg = (float)((temp / nFund) * 100); }
                                }

                                // With THDTIME, the output block is the channel (i − 1). Otherwise
                                // it is the harmonic index k. Each block is numRecord long,
                                // indexed by record i0.
                                int javaScriptPad = k; if (bw.channel == CURRENTCHANNEL.THDTIME) { javaScriptPad = i - 1; }
                                c[bw.numRecord * javaScriptPad + i0] = peg;
                            }
                        }
                        recordCount++;
                        // The modulo check with renderCount keeps progress reports to about a
                        // hundred per run.
                        if (i0 % renderCount == 0) { bw.ReportProgress(1); }

                    }

                    if (!bw.CancellationPending)
                    {
                        #region More RTS Option Code
                        // Undoes the in-place scaling so that bw.harms holds the caller's harmonic
                        // numbers again.
                        for (int i = 0; i < bw.harms.Length; i++) { bw.harms[i] = bw.harms[i] / bw.recordsToShow; }
                        #endregion
                    }
                    #endregion
                }
                else if (bw.code.tabtype == TABTYPE.VOLTAGE_SPIKE)
                {

                    // Spike harmonics. One spike capture is read, a window of recordsToShow cycles
                    // is cut from each channel, and GetHarmonics computes the result.
                    switch (bw.code.quantity)
                    {
                        case QUANTITY.VOLTAGE:
                            // spikeInterval is the window length in cycles and is passed to
                            // GetHarmonics as its cycle count.
                            int spikeInterval = bw.recordsToShow;
                            #region Time Trend Spike PQNode
                            if (h1.loggerType == 0)
                            {
                                // spikeIndex maps bw.channel to a spike slot, and spikePos gives
                                // that slot's byte offset.
                                br.BaseStream.Seek(spikePos[(int)spikeIndex[bw.channel]], SeekOrigin.Begin);
                                // The buffer holds spikeSamplesPerCycle·8 bytes per cycle for
                                // numCycleSpike cycles, plus 512 bytes.
                                data = new byte[h2.spikeSamplesPerCycle * 8 * h2.numCycleSpike + 512];
                                br.Read(data, 0, data.Length);
                                VSpike vs = new VSpike(data, h1.loggerType, h2.spikeSamplesPerCycle);
                                // The window uses the spike sample rate, not the record rate:
                                // spikeSamplesPerCycle × recordsToShow.
                                int renderSize = h2.spikeSamplesPerCycle * bw.recordsToShow;
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numVChan; i++)
                                {
                                    Single vSc = vScale;
                                    // On the last pass, when IsCh4On() is true, i jumps to 4, so
                                    // channel 4 is read with v4Scale and the loop then ends. With
                                    // numVChan 2 the channels read are 1 and 4.
                                    if (i == h1.numVChan && IsCh4On()) { i = 4; vSc = v4Scale; }
                                    Single[] data7 = vs.ReadVoltage(vSc, h2.numCycleSpike, i, false);
                                    Single[] spikeBuffer = new Single[renderSize];
                                    // The window starts at round(startCycle·spikeSamplesPerCycle).
                                    // Start plus renderSize must lie inside the capture or
                                    // Array.Copy throws.
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h2.spikeSamplesPerCycle), spikeBuffer, 0, renderSize);
                                    calc1.Add(spikeBuffer);
                                }
                                // calc1 holds one buffer per channel in read order, and
                                // GetHarmonics returns the new c.
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, spikeInterval, h2.spikeSamplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            #region Sqlite3 Spike PQ7
                            else
                            {
                                // The other logger types take the spike from tsuFile by event
                                // number, with bw.channel as the event number, and use the record
                                // sample rate.
                                data = tsuFile.GetEventByEventNum(bw.channel);
                                int renderSize = h1.samplesPerCycle * spikeInterval;
                                VSpike vs = new VSpike(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numVChan];
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numVChan; i++)
                                {
                                    // With h1.neutralON, the last channel slot becomes channel 4.
                                    if (i == h1.numVChan && h1.neutralON) { i = 4; }
                                    // This assigns the vScale field, not a local, so it keeps the
                                    // last channel's scale after this branch.
                                    vScale = h1.vScales[i - 1];
                                    Single[] data7 = vs.ReadVoltage(vScale, h1.samplesPerCycle, i, false);
                                    Single[] spikeBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), spikeBuffer, 0, renderSize);
                                    calc1.Add(spikeBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, spikeInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            break;
                        case QUANTITY.CURRENT:
                            spikeInterval = bw.recordsToShow;
                            #region Time Trend Spike PQNode
                            if (h1.loggerType == 0)
                            {
                                // The current spike path mirrors the voltage one, with iScale and
                                // i4Scale and the channel count numIChan.
                                br.BaseStream.Seek(spikePos[(int)spikeIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[h2.spikeSamplesPerCycle * 8 * h2.numCycleSpike + 512];
                                br.Read(data, 0, data.Length);
                                VSpike vs = new VSpike(data, h1.loggerType, h2.spikeSamplesPerCycle);
                                int renderSize = h2.spikeSamplesPerCycle * bw.recordsToShow;
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numIChan; i++)
                                {
                                    Single vSc = iScale;
                                    if (i == h1.numIChan && IsCh4On()) { i = 4; vSc = i4Scale; }
                                    Single[] data7 = vs.ReadCurrent(vSc, h2.numCycleSpike, i, false);
                                    Single[] spikeBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h2.spikeSamplesPerCycle), spikeBuffer, 0, renderSize);
                                    calc1.Add(spikeBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, spikeInterval, h2.spikeSamplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            #region Sqlite3 Spike PQ7
                            else
                            {
                                data = tsuFile.GetEventByEventNum(bw.channel);
                                int renderSize = h1.samplesPerCycle * spikeInterval;
                                VSpike vs = new VSpike(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numIChan];
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numIChan; i++)
                                {
                                    if (i == h1.numIChan && h1.neutralON) { i = 4; }
                                    // iScale is a field as well and keeps the last per-channel
                                    // scale from h1.iScales.
                                    iScale = h1.iScales[i - 1];
                                    Single[] data7 = vs.ReadCurrent(iScale, h1.samplesPerCycle, i, false);
                                    Single[] spikeBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), spikeBuffer, 0, renderSize);
                                    calc1.Add(spikeBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, spikeInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            break;
                        default:
                            break;
                    }
                }
                else if (bw.code.tabtype == TABTYPE.VOLTAGE_UO)
                {
                    // Sag harmonics follow the spike pattern, using sagPos, sagIndex and the
                    // record sample rate.
                    switch (bw.code.quantity)
                    {
                        case QUANTITY.VOLTAGE:
                            int sagInterval = bw.recordsToShow;
                            #region UO PQNode
                            if (h1.loggerType ==0)
                            {
                                br.BaseStream.Seek(sagPos[(int)sagIndex[bw.channel]], SeekOrigin.Begin);
                                // The sag buffer is 4096 bytes per sag cycle plus 512 bytes.
                                data = new byte[4096 * h2.numCycleSag + 512];
                                br.Read(data, 0, data.Length);
                                // VSag is built with h1.samplesPerCycle, so the window start and
                                // size use the record rate.
                                VSag sag = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                int renderSize = h1.samplesPerCycle * bw.recordsToShow;
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numVChan; i++)
                                {
                                    Single vSc = vScale;
                                    if (i == h1.numVChan && IsCh4On()) { i = 4; vSc = v4Scale; }
                                    // ReadVoltage takes numCycleSag as its cycle count here. The
                                    // other logger types pass samplesPerCycle in that position.
                                    Single[] data7 = sag.ReadVoltage(vSc, h2.numCycleSag, i, false);
                                    Single[] sagBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), sagBuffer, 0, renderSize);
                                    calc1.Add(sagBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, sagInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            #region UO sqlite3
                            else
                            {
                                data = tsuFile.GetEventByEventNum(bw.channel);
                                int renderSize = h1.samplesPerCycle * sagInterval;
                                VSag sag = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numVChan];
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numVChan; i++)
                                {
                                    if (i == h1.numVChan && h1.neutralON) { i = 4; }
                                    // As in the spike path, vScale is overwritten with each
                                    // channel's entry from h1.vScales.
                                    vScale = h1.vScales[i - 1];
                                    Single[] data7 = sag.ReadVoltage(vScale, h1.samplesPerCycle, i, false);
                                    Single[] sagBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), sagBuffer, 0, renderSize);
                                    calc1.Add(sagBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, sagInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            break;
                        case QUANTITY.CURRENT:
                            sagInterval = bw.recordsToShow;
                            #region UO PQNode
                            if (h1.loggerType == 0)
                            {
                                br.BaseStream.Seek(sagPos[(int)sagIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[4096 * h2.numCycleSag + 512];
                                br.Read(data, 0, data.Length);
                                VSag sag = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                int renderSize = h1.samplesPerCycle * bw.recordsToShow;
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numIChan; i++)
                                {
                                    Single vSc = iScale;
                                    if (i == h1.numIChan && IsCh4On()) { i = 4; vSc = i4Scale; }
                                    // The current sag path reads with iScale and switches to
                                    // i4Scale when the last slot becomes channel 4.
                                    Single[] data7 = sag.ReadCurrent(vSc, h2.numCycleSag, i, false);
                                    Single[] sagBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), sagBuffer, 0, renderSize);
                                    calc1.Add(sagBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, sagInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            #region UO sqlite3
                            else
                            {
                                data = tsuFile.GetEventByEventNum(bw.channel);
                                int renderSize = h1.samplesPerCycle * sagInterval;
                                VSag sag = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numIChan];
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numIChan; i++)
                                {
                                    if (i == h1.numIChan && h1.neutralON) { i = 4; }
                                    iScale = h1.iScales[i - 1];
                                    Single[] data7 = sag.ReadCurrent(iScale, h1.samplesPerCycle, i, false);
                                    Single[] sagBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), sagBuffer, 0, renderSize);
                                    calc1.Add(sagBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, sagInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // All remaining tab types use inrush captures: rushPos and rushIndex for
                    // logger type 0, GetCurrentInrushByEventNum for the others.
                    switch (bw.code.quantity)
                    {
                        case QUANTITY.VOLTAGE:
                            int rushInterval = bw.recordsToShow;
                            #region Time Trend Rush PQNode
                            if (h1.loggerType == 0)
                            {
                                br.BaseStream.Seek(rushPos[(int)rushIndex[bw.channel]], SeekOrigin.Begin);
                                // The inrush buffer is samplesPerCycle·16 bytes per inrush cycle
                                // plus 512 bytes.
                                data = new byte[h1.samplesPerCycle * 16 * h2.numCycleRush + 512];
                                br.Read(data, 0, data.Length);
                                CurrentInrush sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                int renderSize = h1.samplesPerCycle * bw.recordsToShow;
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numVChan; i++)
                                {
                                    Single vSc = vScale;
                                    if (i == h1.numVChan && IsCh4On()) { i = 4; vSc = v4Scale; }
                                    // Each channel's full inrush waveform is read first. The
                                    // window is then cut from round(startCycle·samplesPerCycle).
                                    Single[] data7 = sri.ReadWaveVoltage(vSc, h2.numCycleRush, i, false);
                                    Single[] rushBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), rushBuffer, 0, renderSize);
                                    calc1.Add(rushBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, rushInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            #region Sqlite3 Rush PQ7
                            else
                            {
                                // The event data comes from tsuFile, keyed by bw.channel.
                                data = tsuFile.GetCurrentInrushByEventNum(bw.channel);
                                int renderSize = h1.samplesPerCycle * rushInterval;
                                CurrentInrush sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numVChan];
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numVChan; i++)
                                {
                                    if (i == h1.numVChan && h1.neutralON) { i = 4; }
                                    // vScale is overwritten with each channel's scale, as in the
                                    // other event paths.
                                    vScale = h1.vScales[i - 1];
                                    Single[] data7 = sri.ReadWaveVoltage(vScale, h1.samplesPerCycle, i, false);
                                    Single[] rushBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), rushBuffer, 0, renderSize);
                                    calc1.Add(rushBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, rushInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            break;
                        case QUANTITY.CURRENT:
                            rushInterval = bw.recordsToShow;
                            #region Time Trend Rush PQNode
                            if (h1.loggerType == 0)
                            {
                                br.BaseStream.Seek(rushPos[(int)rushIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[h1.samplesPerCycle * 16 * h2.numCycleRush + 512];
                                br.Read(data, 0, data.Length);
                                CurrentInrush sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                int renderSize = h1.samplesPerCycle * bw.recordsToShow;
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numIChan; i++)
                                {
                                    Single vSc = iScale;
                                    if (i == h1.numIChan && IsCh4On()) { i = 4; vSc = i4Scale; }
                                    // Current inrush channels use iScale, or i4Scale for the slot
                                    // turned into channel 4.
                                    Single[] data7 = sri.ReadWaveCurrent(vSc, h2.numCycleRush, i, false);
                                    Single[] rushBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), rushBuffer, 0, renderSize);
                                    calc1.Add(rushBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, rushInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            #region Sqlite3 Rush PQ7
                            else
                            {
                                data = tsuFile.GetCurrentInrushByEventNum(bw.channel);
                                int renderSize = h1.samplesPerCycle * rushInterval;
                                CurrentInrush sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numIChan];
                                List<Single[]> calc1 = new List<Single[]>(4);
                                for (int i = 1; i <= h1.numIChan; i++)
                                {
                                    if (i == h1.numIChan && h1.neutralON) { i = 4; }
                                    // iScale is overwritten with each channel's entry from
                                    // h1.iScales.
                                    iScale = h1.iScales[i - 1];
                                    Single[] data7 = sri.ReadWaveCurrent(iScale, h1.samplesPerCycle, i, false);
                                    Single[] rushBuffer = new Single[renderSize];
                                    Array.Copy(data7, (int)Math.Round(bw.startCycle * h1.samplesPerCycle), rushBuffer, 0, renderSize);
                                    calc1.Add(rushBuffer);
                                }
                                c = GetHarmonics(bw.minHarm, bw.maxHarm, rushInterval, h1.samplesPerCycle, calc1, bw.showDC, bw.code.second_qualifier);
                            }
                            #endregion
                            break;
                        default:
                            break;
                    }
                }
            }
            #endregion
            #region Non-Harmonics
            else
            {

            // Raw waveform display, with no harmonics.
            if (bw.code.tabtype == TABTYPE.WAVEFORM)
            {
                #region Waveforms
                // In the voltage and current cases, bw.channel is the first record shown and is
                // copied into bw.startRecord.
                switch (bw.code.quantity)
                {
                    case QUANTITY.VOLTAGE:
                        // nada stays empty unless the window runs past the last record. It is then
                        // filled with −999 values that stand in for the missing records.
                        short[] nada = new Int16[0];
                        // The buffer holds one record plus its waveform section, and records are
                        // read back to back after a single seek.
                        data = new Byte[recordLength + h1.numWave * h1.waveLength];
                        // Only this one seek is made. Each br.Read then moves forward by
                        // data.Length, so the shown records must be laid out contiguously.
                        br.BaseStream.Seek(address[bw.channel], SeekOrigin.Begin);
                        bw.startRecord = bw.channel;
                        // For h1.interval below 1, recordsToShow records are shown side by side.
                        // Otherwise a single record is read.
                        if (h1.interval < 1)
                        {
                            // c is sized for all shown records of every channel:
                            // samplesPerCycle·numWave values per record, times recordsToShow,
                            // times numVChan.
                            c = new Single[h1.samplesPerCycle * h1.numWave * bw.recordsToShow * h1.numVChan];
                            // Padding is needed only when fewer than recordsToShow records remain
                            // after bw.channel.
                            if (bw.numRecord - bw.channel < bw.recordsToShow)
                            {
                                nada = new Int16[h1.numWave * h1.samplesPerCycle];
                                for (int a = 0; a < nada.Length; a++) { nada[a] = (Int16)(-999); }
                            }

                            for (int i = 0; i < bw.recordsToShow; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                // Records with an index at or beyond numRecord are not read. They
                                // receive the −999 padding instead.
                                if (bw.channel + i < bw.numRecord)
                                {
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    Single[] ch1 = r.ReadWaveVoltage(vScale, h1.numWave, 1, true, h1.samplesPerCycle);
                                    Single[] ch2 = new Single[0];
                                    Single[] ch3 = new Single[0];
                                    Single[] ch4 = new Single[0];
                                    if (h1.fakeVChan > 1)
                                    {
                                        ch2 = r.ReadWaveVoltage(vScale, h1.numWave, 2, true, h1.samplesPerCycle);
                                        if (h1.fakeVChan > 2) { ch3 = r.ReadWaveVoltage(vScale, h1.numWave, 3, true, h1.samplesPerCycle); }
                                    }
                                    if (h1.fakeVChan > 3 || h1.numVChan > h1.fakeVChan)
                                    {
                                        ch4 = r.ReadWaveVoltage(v4Scale, h1.numWave, 4, true, h1.samplesPerCycle);
                                    }
                                    // The layout is channel-major. Record i of channel 1 goes at
                                    // ch1.Length·i, and of channel 2 at ch1.Length·recordsToShow +
                                    // ch1.Length·i. With 1280 samples and 3 records, record 1 of
                                    // channel 2 starts at 5120.
                                    Array.Copy(ch1, 0, c, ch1.Length * i, ch1.Length);
                                    if (h1.fakeVChan > 1)
                                    {
                                        Array.Copy(ch2, 0, c, ch1.Length * bw.recordsToShow + ch1.Length * i, ch1.Length);
                                        if (h1.fakeVChan > 2) { Array.Copy(ch3, 0, c, ch1.Length * bw.recordsToShow * 2 + ch1.Length * i, ch1.Length); }
                                    }
                                    // The fourth-channel copy uses the block numVChan − 1.
                                    if (IsCh4On()) { Array.Copy(ch4, 0, c, ch1.Length * bw.recordsToShow * (h1.numVChan - 1) + ch1.Length * i, ch1.Length); }
                                }
                                else
                                {
                                    // wardo is one record's sample count per channel. The padding
                                    // uses the same offsets as the real data.
                                    int wardo = h1.samplesPerCycle * h1.numWave;
                                    Array.Copy(nada, 0, c, wardo * i, wardo);
                                    if (h1.fakeVChan > 1)
                                    {
                                        Array.Copy(nada, 0, c, wardo * bw.recordsToShow + wardo * i, wardo);
                                        if (h1.fakeVChan > 2) { Array.Copy(nada, 0, c, wardo * bw.recordsToShow * 2 + wardo * i, wardo); }
                                    }
                                    if (h1.fakeVChan > 3 || h1.numVChan > h1.fakeVChan)
                                    {
                                        Array.Copy(nada, 0, c, wardo * bw.recordsToShow * (h1.numVChan - 1) + wardo * i, wardo);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The single-record case holds one record per channel. Channel k
                            // starts at (k − 1)·samplesPerCycle·numWave.
                            c = new Single[h1.samplesPerCycle * h1.numWave * h1.numVChan];
                            br.Read(data, 0, data.Length);
                            Record r = InstantiateRecord(data);
                            if (h1.loggerType != 3)
                            {
                                // This Array.Copy overload fills c from index 0 with channel 1.
                                Array.Copy(r.ReadWaveVoltage(vScale, h1.numWave, 1, true, h1.samplesPerCycle), c, h1.samplesPerCycle * h1.numWave);
                                if (h1.fakeVChan > 1)
                                {
                                    Array.Copy(r.ReadWaveVoltage(vScale, h1.numWave, 2, true, h1.samplesPerCycle),
                                        0, c, h1.samplesPerCycle * h1.numWave, h1.samplesPerCycle * h1.numWave);
                                    if (h1.fakeVChan > 2) { Array.Copy(r.ReadWaveVoltage(vScale, h1.numWave, 3, true, h1.samplesPerCycle),
                                            0, c, h1.samplesPerCycle * h1.numWave * 2, h1.samplesPerCycle * h1.numWave); }
                                }
                                if (h1.fakeVChan > 3 || h1.numVChan > h1.fakeVChan)
                                {
                                    Array.Copy(r.ReadWaveVoltage(v4Scale, h1.numWave, 4, true, h1.samplesPerCycle), 0, c, h1.samplesPerCycle * h1.numWave * (h1.numVChan - 1), h1.samplesPerCycle * h1.numWave);
                                }
                            }
                            else
                            {
                                // Logger type 3 reads each channel with its own scale from
                                // h1.vScales and passes recordLength.
                                Array.Copy(r.ReadWaveVoltage(h1.vScales[0], 1, true, h1.samplesPerCycle, recordLength), c, h1.samplesPerCycle * h1.numWave);
                                if (h1.fakeVChan > 1)
                                {
                                    Array.Copy(r.ReadWaveVoltage(h1.vScales[1], 2, true, h1.samplesPerCycle, recordLength), 0, c, h1.samplesPerCycle * h1.numWave, h1.samplesPerCycle * h1.numWave);
                                    if (h1.fakeVChan > 2) { Array.Copy(r.ReadWaveVoltage(h1.vScales[2], 3, true, h1.samplesPerCycle, recordLength), 0, c, h1.samplesPerCycle * h1.numWave * 2, h1.samplesPerCycle * h1.numWave); }
                                }
                                // For logger type 3, the neutral channel goes into the block just
                                // after the last phase, at fakeVChan, and uses h1.v4Scale.
                                if (h1.neutralON) { Array.Copy(r.ReadWaveVoltage(h1.v4Scale, 4, true, h1.samplesPerCycle, recordLength), 0, c, h1.samplesPerCycle * h1.numWave * h1.fakeVChan, h1.samplesPerCycle * h1.numWave); }
                            }
                        }
                        break;
                    case QUANTITY.CURRENT:
                        short[] nada2 = new Int16[0];
                        data = new Byte[recordLength + h1.numWave * h1.waveLength];
                        br.BaseStream.Seek(address[bw.channel], SeekOrigin.Begin);
                        bw.startRecord = bw.channel;
                        if (h1.interval < 1)
                        {
                            // The current case mirrors the voltage layout with numIChan blocks.
                            c = new Single[h1.samplesPerCycle * h1.numWave * bw.recordsToShow * h1.numIChan];
                            if (bw.numRecord - bw.channel < bw.recordsToShow)
                            {
                                nada2 = new Int16[h1.numWave * h1.samplesPerCycle];
                                for (int a = 0; a < nada2.Length; a++) { nada2[a] = (Int16)(-999); }
                            }
                            for (int i = 0; i < bw.recordsToShow; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                if (bw.channel + i < bw.numRecord)
                                {
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    // Currents are read with iScale, and the fourth channel with
                                    // i4Scale.
                                    Single[] ch1 = r.ReadWaveCurrent(iScale, h1.numWave, 1, true, h1.samplesPerCycle);
                                    Single[] ch2 = new Single[0];
                                    Single[] ch3 = new Single[0];
                                    Single[] ch4 = new Single[0];
                                    if (h1.fakeIChan > 1)
                                    {
                                        ch2 = r.ReadWaveCurrent(iScale, h1.numWave, 2, true, h1.samplesPerCycle);
                                        if (h1.fakeIChan > 2) { ch3 = r.ReadWaveCurrent(iScale, h1.numWave, 3, true, h1.samplesPerCycle); }
                                    }
                                    if (h1.numIChan > h1.fakeIChan || h1.fakeIChan > 3)
                                    {
                                        ch4 = r.ReadWaveCurrent(i4Scale, h1.numWave, 4, true, h1.samplesPerCycle);
                                    }
                                    Array.Copy(ch1, 0, c, ch1.Length * i, ch1.Length);
                                    if (h1.fakeIChan > 1)
                                    {
                                        Array.Copy(ch2, 0, c, ch1.Length * bw.recordsToShow + ch1.Length * i, ch1.Length);
                                        if (h1.fakeIChan > 2) { Array.Copy(ch3, 0, c, ch1.Length * bw.recordsToShow * 2 + ch1.Length * i, ch1.Length); }
                                    }
                                    if (h1.numIChan > h1.fakeIChan || h1.fakeIChan > 3)
                                    {
                                        Array.Copy(ch4, 0, c, ch1.Length * bw.recordsToShow * (h1.numIChan - 1) + ch1.Length * i, ch1.Length);
                                    }
                                }
                                else
                                {
                                    int wardo = h1.samplesPerCycle * h1.numWave;
                                    // Padding covers channels 1 to 3 here. The fourth current
                                    // block keeps the zeros of the new array.
                                    Array.Copy(nada2, 0, c, wardo * i, wardo);
                                    if (h1.fakeIChan > 1)
                                    {
                                        Array.Copy(nada2, 0, c, wardo * bw.recordsToShow + wardo * i, wardo);
                                        if (h1.fakeIChan > 2) { Array.Copy(nada2, 0, c, wardo * bw.recordsToShow * 2 + wardo * i, wardo); }
                                    }
                                }
                            }
                        }
                        else
                        {
                            c = new Single[h1.samplesPerCycle * h1.numWave * h1.numIChan];
                            br.Read(data, 0, data.Length);
                            Record r = InstantiateRecord(data);
                            if (h1.loggerType != 3)
                            {
                                Array.Copy(r.ReadWaveCurrent(iScale, h1.numWave, 1, true, h1.samplesPerCycle), c, h1.samplesPerCycle * h1.numWave);
                                if (h1.fakeIChan > 1)
                                {
                                    Array.Copy(r.ReadWaveCurrent(iScale, h1.numWave, 2, true, h1.samplesPerCycle), 0, c, h1.samplesPerCycle * h1.numWave, h1.samplesPerCycle * h1.numWave);
                                    if (h1.fakeIChan > 2) { Array.Copy(r.ReadWaveCurrent(iScale, h1.numWave, 3, true, h1.samplesPerCycle), 0, c, h1.samplesPerCycle * h1.numWave * 2, h1.samplesPerCycle * h1.numWave); }
                                }
                                if (h1.numIChan > h1.fakeIChan || h1.fakeIChan > 3)
                                {
                                    Array.Copy(r.ReadWaveCurrent(i4Scale, h1.numWave, 4, true, h1.samplesPerCycle), 0, c, h1.samplesPerCycle * h1.numWave * (h1.numIChan - 1), h1.samplesPerCycle * h1.numWave);
                                }
                            }
                            else
                            {
                                // Logger type 3 current reads use h1.iScales and cover three
                                // channels at most.
                                Array.Copy(r.ReadWaveCurrent(h1.iScales[0], 1, true, h1.samplesPerCycle, recordLength), c, h1.samplesPerCycle * h1.numWave);
                                if (h1.fakeIChan > 1)
                                {
                                    Array.Copy(r.ReadWaveCurrent(h1.iScales[1], 2, true, h1.samplesPerCycle, recordLength), 0, c, h1.samplesPerCycle * h1.numWave, h1.samplesPerCycle * h1.numWave);
                                    if (h1.fakeIChan > 2) { Array.Copy(r.ReadWaveCurrent(h1.iScales[2], 3, true, h1.samplesPerCycle, recordLength), 0, c, h1.samplesPerCycle * h1.numWave * 2, h1.samplesPerCycle * h1.numWave); }
                                }
                            }
                        }
                        break;
                    case QUANTITY.LL_VOLTAGE:
                        nada = new Int16[0];
                        bw.startRecord = bw.channel;
                        data = new Byte[recordLength + h1.numWave * h1.waveLength];
                        br.BaseStream.Seek(address[bw.channel], SeekOrigin.Begin);
                        if (h1.interval < 1)
                        {
                            // Line-to-line output always has three blocks: V12, V23 and V31.
                            c = new Single[h1.samplesPerCycle * h1.numWave * bw.recordsToShow * 3];
                            if (bw.numRecord - bw.channel < bw.recordsToShow)
                            {
                                nada = new Int16[h1.numWave * h1.samplesPerCycle];
                                for (int a = 0; a < nada.Length; a++) { nada[a] = (Int16)(-999); }
                            }
                            for (int i = 0; i < bw.recordsToShow; i++)
                            {
                                if (bw.channel + i < bw.numRecord)
                                {
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    // Each call is given a channel pair. The pairs run 1–2, 2–3
                                    // and 3–1.
                                    Single[] ch12 = r.ReadWaveLLVoltage(vScale, h1.numWave, 1, 2, true, h1.samplesPerCycle);
                                    Single[] ch23 = r.ReadWaveLLVoltage(vScale, h1.numWave, 2, 3, true, h1.samplesPerCycle);
                                    Single[] ch31 = r.ReadWaveLLVoltage(vScale, h1.numWave, 3, 1, true, h1.samplesPerCycle);
                                    Array.Copy(ch12, 0, c, ch12.Length * i, ch12.Length);
                                    // Every block has ch12.Length·recordsToShow values, so block k
                                    // starts at that size times k.
                                    Array.Copy(ch23, 0, c, ch23.Length * bw.recordsToShow + ch12.Length * i, ch23.Length);
                                    Array.Copy(ch31, 0, c, ch31.Length * bw.recordsToShow * 2 + ch12.Length * i, ch31.Length);
                                }
                                else
                                {
                                    int wardo = h1.samplesPerCycle * h1.numWave;
                                    Array.Copy(nada, 0, c, wardo * i, wardo);
                                    Array.Copy(nada, 0, c, wardo * bw.recordsToShow + wardo * i, wardo);
                                    Array.Copy(nada, 0, c, wardo * bw.recordsToShow * 2 + wardo * i, wardo);
                                }
                            }
                        }
                        else
                        {
                            // The single-record line-to-line case holds three blocks of one record
                            // each.
                            c = new Single[h1.samplesPerCycle * h1.numWave * 3];
                            if (h1.loggerType != 3)
                            {

                                br.Read(data, 0, data.Length);
                                Record r = InstantiateRecord(data);
                                Array.Copy(r.ReadWaveLLVoltage(vScale, h1.numWave, 1, 2, true, h1.samplesPerCycle), c, h1.samplesPerCycle * h1.numWave);
                                Array.Copy(r.ReadWaveLLVoltage(vScale, h1.numWave, 2, 3, true, h1.samplesPerCycle), 0, c, h1.samplesPerCycle * h1.numWave, h1.samplesPerCycle * h1.numWave);
                                Array.Copy(r.ReadWaveLLVoltage(vScale, h1.numWave, 3, 1, true, h1.samplesPerCycle), 0, c, h1.samplesPerCycle * h1.numWave * 2, h1.samplesPerCycle * h1.numWave);
                            }
                            else
                            {
                                br.Read(data, 0, data.Length);
                                Record r = InstantiateRecord(data);
                                // For logger type 3, the pairs are built here from phase
                                // waveforms, each read with its own scale.
                                Single[] a = r.ReadWaveVoltage(h1.vScales[0], 1, true, h1.samplesPerCycle, recordLength);
                                Single[] b = r.ReadWaveVoltage(h1.vScales[1], 2, true, h1.samplesPerCycle, recordLength);
                                Single[] cc = r.ReadWaveVoltage(h1.vScales[2], 3, true, h1.samplesPerCycle, recordLength);

                                for (int i = 0; i < a.Length; i++)
                                {
                                    Single ce = a[i], oi = b[i], my = cc[i];
                                    // Each value is a difference of two phases. For example, a =
                                    // 100, b = −50 and c = 20 give 150, −70 and −80.
                                    c[i] = ce - oi; c[a.Length + i] = oi - my; c[a.Length * 2 + i] = my - ce;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
                #endregion
            }

            #region Voltage and current spikes

            else if (bw.code.tabtype == TABTYPE.VOLTAGE_SPIKE)
            {
                // Spike waveforms. Logger type 0 reads from the file, and the others read event
                // data from tsuFile.
                switch (bw.code.quantity)
                {
                    case QUANTITY.VOLTAGE:
                        #region Voltage Spike
                        if (h1.loggerType == 0)
                        { // Newer loggers' data schema
                            // spikeIndex maps bw.channel to a slot, and spikePos gives the slot's
                            // byte offset. data is sized to h2.lengthSpike.
                            br.BaseStream.Seek(spikePos[(int)spikeIndex[bw.channel]], SeekOrigin.Begin);
                            data = new byte[h2.lengthSpike];
                            c = new Single[(int)(h2.numCycleSpike * h2.spikeSamplesPerCycle / 2) * h1.numVChan];
                            // tos is the values per channel: numCycleSpike·spikeSamplesPerCycle/2.
                            // The array size on the previous line is the same count times
                            // numVChan.
                            int tos = (int)h2.numCycleSpike * h2.spikeSamplesPerCycle / 2;
                            br.Read(data, 0, data.Length);
                            VSpike vs = new VSpike(data, h1.loggerType, h2.spikeSamplesPerCycle);
                            // bw.extraInfo is set only when it is still null, so a value the
                            // caller placed there is kept.
                            if (bw.extraInfo == null) { bw.extraInfo = vs.channel; }
                            Array.Copy(vs.ReadVoltage(vScale, h2.numCycleSpike, 1, true), c, tos);
                            if (h1.fakeVChan > 1)
                            {
                                // c.Length / numVChan equals tos, so channel 2 lands right after
                                // channel 1.
                                Array.Copy(vs.ReadVoltage(vScale, h2.numCycleSpike, 2, true), 0, c, c.Length / h1.numVChan, tos);
                                if (h1.fakeVChan > 2) { Array.Copy(vs.ReadVoltage(vScale, h2.numCycleSpike, 3, true), 0, c, tos * 2, tos); }
                            }
                            // The fourth channel goes into the last block, numVChan − 1, and uses
                            // v4Scale.
                            if (h1.fakeVChan > 3 || h1.numVChan > h1.fakeVChan) { Array.Copy(vs.ReadVoltage(v4Scale, h2.numCycleSpike, 4, true), 0, c, tos * (h1.numVChan - 1), tos); }
                        }
                        else
                        { // Legecy loggers' data schema
                            // The event path uses fixed sizes: 1280 values per channel, 10 cycles
                            // and a sample-rate argument of 256.
                            data = tsuFile.GetEventByEventNum(bw.channel);
                            VSpike vs = new VSpike(data, h1.loggerType, 256);
                            c = new Single[1280 * h1.numVChan];
                            Array.Copy(vs.ReadVoltage(h1.vScales[0], 10, 1, true), c, 1280);
                            if (h1.fakeVChan > 1)
                            {
                                Array.Copy(vs.ReadVoltage(h1.vScales[1], 10, 2, true), 0, c, 1280, 1280);
                                if (h1.fakeVChan > 2) { Array.Copy(vs.ReadVoltage(h1.vScales[2], 10, 3, true), 0, c, 2560, 1280); }
                            }
                            // The neutral channel goes into block fakeVChan, straight after the
                            // phases.
                            if (h1.neutralON) { Array.Copy(vs.ReadVoltage(h1.v4Scale, 10, 4, true), 0, c, 1280 * h1.fakeVChan, 1280); }
                        }
                        #endregion
                        break;
                    case QUANTITY.CURRENT:
                        #region Current Spike
                        if (h1.loggerType == 0)
                        { // Newer loggers' data schema
                            br.BaseStream.Seek(spikePos[(int)spikeIndex[bw.channel]], SeekOrigin.Begin);
                            data = new byte[h2.lengthSpike];
                            int tos = (int)h2.numCycleSpike * h2.spikeSamplesPerCycle / 2;
                            c = new Single[(int)(h2.numCycleSpike * h2.spikeSamplesPerCycle / 2) * h1.numIChan];
                            br.Read(data, 0, data.Length);
                            VSpike vs = new VSpike(data, h1.loggerType, h2.spikeSamplesPerCycle);
                            // Spike currents follow the voltage layout with iScale and i4Scale.
                            // bw.extraInfo is not set on this path.
                            Array.Copy(vs.ReadCurrent(iScale, h2.numCycleSpike, 1, true), c, tos);
                            if (h1.fakeIChan > 1)
                            {
                                Array.Copy(vs.ReadCurrent(iScale, h2.numCycleSpike, 2, true), 0, c, tos, tos);
                                if (h1.fakeIChan > 2) { Array.Copy(vs.ReadCurrent(iScale, h2.numCycleSpike, 3, true), 0, c, tos * 2, tos); }
                            }
                            if (h1.fakeIChan > 3 || h1.numIChan > h1.fakeIChan) { Array.Copy(vs.ReadCurrent(i4Scale, h2.numCycleSpike, 4, true), 0, c, tos * (h1.numIChan - 1), tos); }
                        }
                        else
                        { // Legecy loggers' data schema
                            data = tsuFile.GetEventByEventNum(bw.channel);
                            VSpike vs = new VSpike(data, h1.loggerType, 256);
                            c = new Single[1280 * h1.numIChan];
                            Array.Copy(vs.ReadCurrent(h1.iScales[0], 10, 1, true), c, 1280);
                            if (h1.fakeIChan > 1)
                            {
                                Array.Copy(vs.ReadCurrent(h1.iScales[1], 10, 2, true), 0, c, 1280, 1280);
                                if (h1.fakeIChan > 2) { Array.Copy(vs.ReadCurrent(h1.iScales[2], 10, 3, true), 0, c, 2560, 1280); }
                            }
                            if (h1.neutralON) { Array.Copy(vs.ReadCurrent(h1.i4Scale, 10, 4, true), 0, c, 1280 * h1.fakeIChan, 1280); }
                        }

                        #endregion
                        break;
                    case QUANTITY.LL_VOLTAGE:
                        #region Line Line Voltage Spike
                        if (h1.loggerType != 3)
                        {
                            // Line-to-line spikes hold three blocks of tos values, one per channel
                            // pair.
                            int tos = (int)h2.numCycleSpike * h2.spikeSamplesPerCycle / 2;
                            br.BaseStream.Seek(spikePos[(int)spikeIndex[bw.channel]], SeekOrigin.Begin);
                            data = new byte[h2.lengthSpike];
                            br.Read(data, 0, data.Length);
                            c = new Single[tos * 3];
                            VSpike vs = new VSpike(data, h1.loggerType, h2.spikeSamplesPerCycle);
                            Array.Copy(vs.ReadWaveLLVoltage(vScale, (int)h2.numCycleSpike, 1, 2, true), c, tos);
                            Array.Copy(vs.ReadWaveLLVoltage(vScale, (int)h2.numCycleSpike, 2, 3, true), 0, c, tos, tos);
                            Array.Copy(vs.ReadWaveLLVoltage(vScale, (int)h2.numCycleSpike, 3, 1, true), 0, c, tos * 2, tos);
                        }
                        else
                        {
                            data = tsuFile.GetEventByEventNum(bw.channel);
                            VSpike vs = new VSpike(data, h1.loggerType, 256);
                            // With more than two phases, c holds three pairs of 1280 values.
                            // Otherwise only the 1–2 pair is stored.
                            if (h1.fakeVChan > 2) { c = new Single[3840]; } else { c = new Single[1280]; }
                            if (h1.fakeVChan > 1)
                            {
                                // Each pair gets both phases' scales from h1.vScales, in the same
                                // order as the phase numbers.
                                Array.Copy(vs.ReadWaveLLVoltage(h1.vScales[0], h1.vScales[1], 10, 1, 2, true), c, 1280);
                                if (h1.fakeVChan > 2)
                                {
                                    Array.Copy(vs.ReadWaveLLVoltage(h1.vScales[1], h1.vScales[2], 10, 2, 3, true), 0, c, 1280, 1280);
                                    Array.Copy(vs.ReadWaveLLVoltage(h1.vScales[2], h1.vScales[0], 10, 3, 1, true), 0, c, 2560, 1280);
                                }
                            }
                        }
                        #endregion
                        break;
                    default:
                        break;
                }
            }
            #endregion
            #region Voltage(UO) and Current(UO) sags
            else if (bw.code.tabtype == TABTYPE.VOLTAGE_UO)
            {
                // With the WAVE second qualifier, sag sample waveforms are shown. Otherwise the
                // RMS series of the sag is shown.
                if (bw.code.second_qualifier == SECOND_QUALIFIER.WAVE)
                {
                    #region UO Waveforms

                    switch (bw.code.quantity)
                    {
                        case QUANTITY.VOLTAGE:
                            if (h1.loggerType == 0)
                            {
                                // sagIndex maps bw.channel to a sag slot and sagPos gives its byte
                                // offset. data holds h2.lengthSag bytes.
                                br.BaseStream.Seek(sagPos[(int)sagIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[h2.lengthSag];
                                br.Read(data, 0, data.Length);
                                VSag vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                // As with spikes, bw.extraInfo takes the capture's channel only
                                // when the caller left it null.
                                if (bw.extraInfo == null) { bw.extraInfo = vs.channel; }
                                // tos is numCycleSag·samplesPerCycle values per channel, and c
                                // holds numVChan such blocks.
                                int tos = (int)h2.numCycleSag * h1.samplesPerCycle;
                                c = new Single[(int)(h2.numCycleSag * h1.samplesPerCycle) * h1.numVChan];
                                Array.Copy(vs.ReadVoltage(vScale, h2.numCycleSag, 1, true), c, tos);
                                if (h1.fakeVChan > 1)
                                {
                                    Array.Copy(vs.ReadVoltage(vScale, h2.numCycleSag, 2, true), 0, c, tos, tos);
                                    if (h1.fakeVChan > 2) { Array.Copy(vs.ReadVoltage(vScale, h2.numCycleSag, 3, true), 0, c, tos * 2, tos); }
                                }
                                // The fourth channel uses v4Scale and goes into block numVChan −
                                // 1.
                                if (h1.fakeVChan > 3 || h1.numVChan > h1.fakeVChan) { Array.Copy(vs.ReadVoltage(v4Scale, h2.numCycleSag, 4, true), 0, c, tos * (h1.numVChan - 1), tos); }
                            }
                            else
                            {
                                // The event path uses the fixed 1280 values per channel over 10
                                // cycles. The neutral channel goes into block fakeVChan.
                                data = tsuFile.GetEventByEventNum(bw.channel);
                                VSag vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numVChan];
                                Array.Copy(vs.ReadVoltage(h1.vScales[0], 10, 1, true), c, 1280);
                                if (h1.fakeVChan > 1)
                                {
                                    Array.Copy(vs.ReadVoltage(h1.vScales[1], 10, 2, true), 0, c, 1280, 1280);
                                    if (h1.fakeVChan > 2) { Array.Copy(vs.ReadVoltage(h1.vScales[2], 10, 3, true), 0, c, 2560, 1280); }
                                }
                                if (h1.neutralON) { Array.Copy(vs.ReadVoltage(h1.v4Scale, 10, 4, true), 0, c, 1280 * h1.fakeVChan, 1280); }
                            }
                            break;
                        case QUANTITY.CURRENT:
                            if (h1.loggerType == 0)
                            {
                                br.BaseStream.Seek(sagPos[(int)sagIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[h2.lengthSag];
                                br.Read(data, 0, data.Length);
                                VSag vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                // Current sags use the same layout with iScale, and i4Scale for
                                // the fourth channel.
                                int tos = (int)h2.numCycleSag * h1.samplesPerCycle;
                                c = new Single[(int)(h2.numCycleSag * h1.samplesPerCycle) * h1.numIChan];
                                Array.Copy(vs.ReadCurrent(iScale, h2.numCycleSag, 1, true), c, tos);
                                if (h1.fakeIChan > 1)
                                {
                                    Array.Copy(vs.ReadCurrent(iScale, h2.numCycleSag, 2, true), 0, c, tos, tos);
                                    if (h1.fakeIChan > 2) { Array.Copy(vs.ReadCurrent(iScale, h2.numCycleSag, 3, true), 0, c, tos * 2, tos); }
                                }
                                if (h1.fakeIChan > 3 || h1.numIChan > h1.fakeIChan) { Array.Copy(vs.ReadCurrent(i4Scale, h2.numCycleSag, 4, true), 0, c, tos * (h1.numIChan - 1), tos); }
                            }
                            else
                            {
                                data = tsuFile.GetEventByEventNum(bw.channel);
                                VSag vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numIChan];
                                Array.Copy(vs.ReadCurrent(h1.iScales[0], 10, 1, true), c, 1280);
                                if (h1.fakeIChan > 1)
                                {
                                    Array.Copy(vs.ReadCurrent(h1.iScales[1], 10, 2, true), 0, c, 1280, 1280);
                                    if (h1.fakeIChan > 2) { Array.Copy(vs.ReadCurrent(h1.iScales[2], 10, 3, true), 0, c, 2560, 1280); }
                                }
                                if (h1.neutralON) { Array.Copy(vs.ReadCurrent(h1.i4Scale, 10, 4, true), 0, c, 1280 * h1.fakeIChan, 1280); }
                            }
                            break;
                        case QUANTITY.LL_VOLTAGE:
                            if (h1.loggerType != 3)
                            {
                                br.BaseStream.Seek(sagPos[(int)sagIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[h2.lengthSag];
                                br.Read(data, 0, data.Length);
                                VSag vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                // wardo is the per-pair block length for line-to-line sags.
                                int wardo = h1.samplesPerCycle * (int)h2.numCycleSag;
                                c = new Single[wardo * 3];
                                Array.Copy(vs.ReadWaveLLVoltage(vScale, (int)h2.numCycleSag, 1, 2, true), c, wardo);
                                Array.Copy(vs.ReadWaveLLVoltage(vScale, (int)h2.numCycleSag, 2, 3, true), 0, c, wardo, wardo);
                                Array.Copy(vs.ReadWaveLLVoltage(vScale, (int)h2.numCycleSag, 3, 1, true), 0, c, wardo * 2, wardo);
                            }
                            else
                            {
                                data = tsuFile.GetEventByEventNum(bw.channel);
                                VSag vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numVChan];
                                // c is sized by phase count: three pairs when more than two phases
                                // exist, otherwise one.
                                if (h1.fakeVChan > 2) { c = new Single[1280 * 3]; } else { c = new Single[1280]; }
                                if (h1.fakeVChan > 1)
                                {
                                    Array.Copy(vs.ReadWaveLLVoltage(h1.vScales[0], h1.vScales[1], 10, 1, 2, true), c, 1280);
                                    if (h1.fakeVChan > 2)
                                    {
                                        Array.Copy(vs.ReadWaveLLVoltage(h1.vScales[1], h1.vScales[2], 10, 2, 3, true), 0, c, 1280, 1280);
                                        Array.Copy(vs.ReadWaveLLVoltage(h1.vScales[2], h1.vScales[0], 10, 3, 1, true), 0, c, 2560, 1280);
                                    }
                                }
                            }
                            break;
                        default: break;
                    }
                    #endregion
                }
                else
                {
                    // The RMS sag series comes entirely from the VSag read methods. Their layout
                    // goes into c unchanged.
                    switch (bw.code.quantity)
                    {
                        case QUANTITY.VOLTAGE:
                            // These RMS cases always read from the file at sagPos, for every
                            // logger type.
                            data = new byte[h2.lengthSag];
                            br.BaseStream.Seek(sagPos[(int)sagIndex[bw.channel]], SeekOrigin.Begin);
                            br.Read(data, 0, data.Length);
                            VSag vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                            // The voltage RMS read receives numVChan, the fourth-channel scale and
                            // the count h2.numSagRMS.
                            c = vs.ReadRMSVoltage(vScale, h2.numCycleSag, h1.numVChan, v4Scale, h2.numSagRMS);
                            break;
                        case QUANTITY.CURRENT:
                            data = new byte[h2.lengthSag];
                            br.BaseStream.Seek(sagPos[(int)sagIndex[bw.channel]], SeekOrigin.Begin);
                            br.Read(data, 0, data.Length);
                            // vs was declared in the VOLTAGE section. Switch sections share one
                            // scope, so later sections assign it without declaring it.
                            vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                            c = vs.ReadRMSCurrent(iScale, h2.numCycleSag, h1.numIChan, i4Scale, h2.numSagRMS);
                            break;
                        case QUANTITY.LL_VOLTAGE:
                            data = new byte[h2.lengthSag];
                            br.BaseStream.Seek(sagPos[(int)sagIndex[bw.channel]], SeekOrigin.Begin);
                            br.Read(data, 0, data.Length);
                            vs = new VSag(data, h1.loggerType, h1.samplesPerCycle);
                            // The line-to-line RMS read takes only vScale and the sag counts.
                            c = vs.ReadRMSLLVoltage(vScale, h2.numCycleSag, h2.numSagRMS);
                            break;
                    }
                }
            }


            #endregion
            #region Voltage(Rush) and Current(Rush) sags
            else if (bw.code.tabtype == TABTYPE.CURRENT_INRUSH)
            {
                // Inrush captures with the WAVE second qualifier are shown as waveforms. Any other
                // second qualifier gives the RMS series.
                if (bw.code.second_qualifier == SECOND_QUALIFIER.WAVE)
                {
                    switch (bw.code.quantity)
                    {
                        case QUANTITY.VOLTAGE:
                            // sri is declared here and is reused by the later sections of the same
                            // switch.
                            CurrentInrush sri = null;
                            if (h1.loggerType == 0)
                            {
                                br.BaseStream.Seek(rushPos[(int)rushIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[h2.lengthRush];
                                br.Read(data, 0, data.Length);
                                // wardo is numCycleRush·samplesPerCycle values per channel. c
                                // holds numVChan such blocks.
                                int wardo = (int)(h2.numCycleRush) * h1.samplesPerCycle;
                                sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[(int)(h2.numCycleRush * h1.samplesPerCycle) * h1.numVChan];
                                Array.Copy(sri.ReadWaveVoltage(vScale, h2.numCycleRush, 1, true), c, wardo);
                                if (h1.fakeVChan > 1)
                                {
                                    Array.Copy(sri.ReadWaveVoltage(vScale, h2.numCycleRush, 2, true), 0, c, wardo, wardo);
                                    if (h1.fakeVChan > 2) { Array.Copy(sri.ReadWaveVoltage(vScale, h2.numCycleRush, 3, true), 0, c, wardo * 2, wardo); }
                                }
                                // The fourth inrush channel uses v4Scale and goes into block
                                // numVChan − 1.
                                if (h1.numVChan > h1.fakeVChan || h1.fakeVChan > 3) { Array.Copy(sri.ReadWaveVoltage(v4Scale, h2.numCycleRush, 4, true), 0, c, wardo * (h1.numVChan - 1), wardo); }
                            }
                            else
                            {
                                data = tsuFile.GetCurrentInrushByEventNum(bw.channel);
                                // This path passes logger type 3 to CurrentInrush as a constant,
                                // not h1.loggerType.
                                sri = new CurrentInrush(data, 3, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numVChan];
                                Array.Copy(sri.ReadWaveVoltage(h1.vScales[0], 10, 1, true), c, 1280);
                                if (h1.fakeVChan > 1)
                                {
                                    Array.Copy(sri.ReadWaveVoltage(h1.vScales[1], 10, 2, true), 0, c, 1280, 1280);
                                    if (h1.fakeVChan > 2) { Array.Copy(sri.ReadWaveVoltage(h1.vScales[2], 10, 3, true), 0, c, 2560, 1280); }
                                }
                                // The neutral channel goes into block fakeVChan, straight after
                                // the phases.
                                if (h1.neutralON) { Array.Copy(sri.ReadWaveVoltage(h1.v4Scale, 10, 4, true), 0, c, 1280 * h1.fakeVChan, 1280); }
                            }

                            break;
                        case QUANTITY.CURRENT:
                            if (h1.loggerType == 0)
                            {
                                br.BaseStream.Seek(rushPos[(int)rushIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[h2.lengthRush];
                                br.Read(data, 0, data.Length);
                                int wardo = (int)(h2.numCycleRush) * h1.samplesPerCycle;
                                sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[(int)(h2.numCycleRush * h1.samplesPerCycle) * h1.numIChan];
                                // Current inrush channels use iScale, and the fourth uses i4Scale
                                // in block numIChan − 1.
                                Array.Copy(sri.ReadWaveCurrent(iScale, h2.numCycleRush, 1, true), c, wardo);
                                if (h1.fakeIChan > 1)
                                {
                                    Array.Copy(sri.ReadWaveCurrent(iScale, h2.numCycleRush, 2, true), 0, c, wardo, wardo);
                                    if (h1.fakeIChan > 2) { Array.Copy(sri.ReadWaveCurrent(iScale, h2.numCycleRush, 3, true), 0, c, wardo * 2, wardo); }
                                }
                                if (h1.numIChan > h1.fakeIChan || h1.fakeIChan > 3) { Array.Copy(sri.ReadWaveCurrent(i4Scale, h2.numCycleRush, 4, true), 0, c, wardo * (h1.numIChan - 1), wardo); }
                            }
                            else
                            {
                                data = tsuFile.GetCurrentInrushByEventNum(bw.channel);
                                sri = new CurrentInrush(data, 3, h1.samplesPerCycle);
                                c = new Single[1280 * h1.numIChan];
                                Array.Copy(sri.ReadWaveCurrent(h1.iScales[0], 10, 1, true), c, 1280);
                                if (h1.fakeIChan > 1)
                                {
                                    Array.Copy(sri.ReadWaveCurrent(h1.iScales[1], 10, 2, true), 0, c, 1280, 1280);
                                    if (h1.fakeIChan > 2) { Array.Copy(sri.ReadWaveCurrent(h1.iScales[2], 10, 3, true), 0, c, 2560, 1280); }
                                }
                                if (h1.neutralON) { Array.Copy(sri.ReadWaveCurrent(h1.i4Scale, 10, 4, true), 0, c, 1280 * h1.fakeIChan, 1280); }
                            }
                            break;
                        case QUANTITY.LL_VOLTAGE:


                            if (h1.loggerType != 3)
                            {
                                br.BaseStream.Seek(rushPos[(int)rushIndex[bw.channel]], SeekOrigin.Begin);
                                data = new byte[h2.lengthRush];
                                br.Read(data, 0, data.Length);
                                // Line-to-line inrush holds three blocks of wardo values, for
                                // pairs 1–2, 2–3 and 3–1.
                                int wardo = (int)(h2.numCycleRush) * h1.samplesPerCycle;
                                sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                c = new Single[wardo * 3];
                                Array.Copy(sri.ReadWaveLLVoltage(vScale, (int)h2.numCycleRush, 1, 2, true), c, wardo);
                                Array.Copy(sri.ReadWaveLLVoltage(vScale, (int)h2.numCycleRush, 2, 3, true), 0, c, wardo, wardo);
                                Array.Copy(sri.ReadWaveLLVoltage(vScale, (int)h2.numCycleRush, 3, 1, true), 0, c, wardo * 2, wardo);
                            }
                            else
                            {
                                data = tsuFile.GetCurrentInrushByEventNum(bw.channel);
                                sri = new CurrentInrush(data, 3, h1.samplesPerCycle);
                                // On this path the count of pairs follows fakeIChan: three pairs
                                // above two, otherwise one.
                                if (h1.fakeIChan > 2) { c = new Single[1280 * 3]; } else { c = new Single[1280]; }
                                if (h1.fakeIChan > 1)
                                {
                                    Array.Copy(sri.ReadWaveLLVoltage(h1.vScales[0], h1.vScales[1], 10, 1, 2, true), c, 1280);
                                    if (h1.fakeIChan > 2)
                                    {
                                        Array.Copy(sri.ReadWaveLLVoltage(h1.vScales[1], h1.vScales[2], 10, 2, 3, true), 0, c, 1280, 1280);
                                        Array.Copy(sri.ReadWaveLLVoltage(h1.vScales[2], h1.vScales[0], 10, 3, 1, true), 0, c, 2560, 1280);
                                    }
                                }
                            }
                            break;
                        default: break;
                    }
                }
                else // RMS Inrush
                {
                    switch (bw.code.quantity)
                    {
                        case QUANTITY.VOLTAGE:
                            if (h1.loggerType == 0)
                            {
                                data = new byte[h2.lengthRush];
                                br.BaseStream.Seek(rushPos[(int)rushIndex[bw.channel]], SeekOrigin.Begin);
                                br.Read(data, 0, data.Length);
                                CurrentInrush sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                // The RMS inrush read receives the cycle count, channel count,
                                // fourth-channel scale and h2.numRushRMS.
                                c = sri.ReadRMSVoltage(vScale, (int)h2.numCycleRush, h1.numVChan, v4Scale, (int)h2.numRushRMS);
                            }
                            else
                            {
                                data = tsuFile.GetCurrentInrushByEventNum(bw.channel);
                                CurrentInrush si = new CurrentInrush(data, 3, h1.samplesPerCycle);
                                // The event path passes the per-channel scale array with both
                                // channel counts.
                                c = si.ReadRMSVoltage(h1.vScales, h1.fakeVChan, h1.numVChan);
                            }
                            break;
                        case QUANTITY.CURRENT:
                            if (h1.loggerType == 0)
                            {
                                data = new byte[h2.lengthRush];
                                br.BaseStream.Seek(rushPos[(int)rushIndex[bw.channel]], SeekOrigin.Begin);
                                br.Read(data, 0, data.Length);
                                CurrentInrush sri = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                                // The current RMS read mirrors the voltage call with iScale and
                                // i4Scale.
                                c = sri.ReadRMSCurrent(iScale, (int)h2.numCycleRush, h1.numIChan, i4Scale, (int)h2.numRushRMS);
                            }
                            else
                            {
                                data = tsuFile.GetCurrentInrushByEventNum(bw.channel);
                                CurrentInrush si = new CurrentInrush(data, 3, h1.samplesPerCycle);
                                c = si.ReadRMSCurrent(h1.iScales, h1.fakeIChan, h1.numIChan);
                            }
                            break;
                        case QUANTITY.LL_VOLTAGE:
                            data = new byte[h2.lengthRush];
                            br.BaseStream.Seek(rushPos[(int)rushIndex[bw.channel]], SeekOrigin.Begin);
                            br.Read(data, 0, data.Length);
                            CurrentInrush sri2 = new CurrentInrush(data, h1.loggerType, h1.samplesPerCycle);
                            // Line-to-line RMS inrush is always read from the file at rushPos,
                            // whatever the logger type.
                            c = sri2.ReadRMSLLVoltage(vScale, h2.numCycleRush, h2.numRushRMS);
                            break;
                        default:
                            break;
                    }
                }
            }
            #endregion

            else if (bw.code.tabtype == TABTYPE.VECTOR)
            {
                // Phasors for one record. bw.channel selects the record and is copied to
                // bw.startRecord.
                bw.startRecord = bw.channel;
                if (h1.loggerType != 2)
                {
                    // toSamples and toWaves are set here but the steps below use the h1 fields
                    // directly.
                    int toSamples = h1.samplesPerCycle / 2; int toWaves = h1.numWave;
                    if (bw.channel < 0) { bw.channel = 0; }
                    data = new Byte[recordLength + h1.numWave * h1.waveLength];
                    br.BaseStream.Seek(address[bw.channel], SeekOrigin.Begin);
                    br.Read(data, 0, data.Length);
                    Record r = InstantiateRecord(data);
                    // maxChan is computed here, and the loop below runs over exactly three phases.
                    int maxChan = Math.Max(h1.numIChan, h1.numVChan);
                    // Fixed capacities: 8 voltage slots, 8 current slots and 6 line-to-line slots,
                    // each filled as angle–magnitude pairs. The values in llu encode channel pairs
                    // by their digits: 1200 gives '1' − 48 = 1 and '2' − 48 = 2.
                    Single[] vecs = new Single[8]; Single[] angs = new Single[8]; Single[] angs2 = new Single[6]; int[] llu = new int[3] { 1200, 2300, 3100 }; int vecC = 0, angC = 0, angC2 = 0; float off = 0;
                    for (int chan = 0; chan < 3; chan++)
                    {
                        var dec = false; var dec2 = false; var lik = false;
                        Single[] loca = new Single[0]; Single[] loca2 = new Single[0]; Single[] loca3 = new Single[0];
                        // A voltage phasor is produced when vectorChannels contains the phase
                        // number (1 to 3). A current phasor is produced when it contains ten times
                        // that number.
                        if (bw.vectorChannels.Contains(chan + 1))
                        {
                            if (h1.loggerType != 3) { loca = r.ReadWaveVoltage(vScale, h1.numWave, chan + 1, false, h1.samplesPerCycle); }
                            else { loca = r.ReadWaveVoltage(h1.vScales[chan], chan + 1, false, h1.samplesPerCycle, recordLength); }
                            dec = true;
                        }
                        else if (chan == 0)
                        {
                            // Phase 1 voltage is always read, even when it is not requested,
                            // because its angle is the reference for every other phasor.
                            if (h1.loggerType != 3) { loca = r.ReadWaveVoltage(vScale, h1.numWave, chan + 1, false, h1.samplesPerCycle); }
                            else { loca = r.ReadWaveVoltage(h1.vScales[chan], chan + 1, false, h1.samplesPerCycle, recordLength); }
                        }
                        if (bw.vectorChannels.Contains((chan + 1) * 10))
                        {
                            if (h1.loggerType != 3) { loca2 = r.ReadWaveCurrent(iScale, h1.numWave, chan + 1, false, h1.samplesPerCycle); }
                            else { loca2 = r.ReadWaveCurrent(h1.iScales[chan], chan + 1, false, h1.samplesPerCycle, recordLength); }
                            dec2 = true;
                        }
                        // A line-to-line phasor is produced when vectorChannels contains the
                        // matching llu code, such as 2300 for pair 2–3.
                        if (chan < 3 && bw.vectorChannels.Contains(llu[chan]))
                        {
                            loca3 = r.ReadWaveLLVoltage(vScale, h1.numWave, llu[chan].ToString()[0] - 48, llu[chan].ToString()[1] - 48, false, h1.samplesPerCycle);
                            lik = true;
                        }
                        if (dec || dec2 || lik || chan == 0)
                        {
                            // By their use below, sumRI holds bin-1 pairs: 0–1 for the voltage,
                            // 2–3 for the current and 4–5 for line-to-line.
                            float[] sumRI = CalcComponents(1, loca, loca2, loca3);
                            float[] sumHarmLock = new Single[3];
                            // Harmonics 1 to samplesPerCycle/2 are added as squares. Result index
                            // 0 goes to the voltage magnitude, 1 to the current and 2 to
                            // line-to-line. Each magnitude is the square root of that total.
                            for (int j = 1; j <= h1.samplesPerCycle / 2; j++)
                            {
                                var hola = CalcHarmonic(j, loca, loca2, loca3); // [real, img, angle]
                                for (int k = 0; k < 3; k++) { sumHarmLock[k] = sumHarmLock[k] + (hola[k] * hola[k]); }
                            }
                            if (chan == 0)
                            {
                                // off is the phase-1 voltage angle, set on the first pass before
                                // any other angle is computed.
                                off = CalcAngle(sumRI[0], sumRI[1]);                                
                            }
                            if (dec)
                            {
                                // The angle is measured against off at order 1, then wrapped into
                                // (−180, 180].
                                float nw = CalcAngle(sumRI[0], sumRI[1], off, 1);
                                for (; nw <= -180; nw += 360) { }; for (; nw > 180; nw -= 360) { };
                                vecs[vecC] = nw; vecs[vecC + 1] = (float)Math.Sqrt(sumHarmLock[0]);
                                vecC += 2;
                            }
                            if (dec2)
                            {
                                float nw = CalcAngle(sumRI[2], sumRI[3], off, 1);
                                for (; nw <= -180; nw += 360) { }; for (; nw > 180; nw -= 360) { };
                                angs[angC] = nw; angs[angC + 1] = (float)Math.Sqrt(sumHarmLock[1]);
                                angC += 2;
                            }
                            if (lik)
                            {
                                float nw = CalcAngle(sumRI[4], sumRI[5], off, 1);
                                for (; nw <= -180; nw += 360) { }; for (; nw > 180; nw -= 360) { };
                                angs2[angC2] = nw; angs2[angC2 + 1] = (float)Math.Sqrt(sumHarmLock[2]);
                                angC2 += 2;
                            }
                        }
                    }
                    // c is laid out as voltage pairs, then current pairs, then line-to-line pairs.
                    // Each pair is angle then magnitude, and only the slots filled are copied.
                    c = new Single[vecC + angC + angC2]; Array.Copy(vecs, c, vecC); Array.Copy(angs, 0, c, vecC, angC); Array.Copy(angs2, 0, c, angC + vecC, angC2);
                }
                else
                {
                    // Logger type 2 stores angles and magnitudes in the record itself, so only
                    // recordLength bytes are read and nothing is computed from waveforms.
                    data = new Byte[recordLength]; br.BaseStream.Seek(address[bw.channel], SeekOrigin.Begin); br.Read(data, 0, data.Length); Record r = InstantiateRecord(data);
                    List<float> vecs = new List<float>(3); List<float> angs = new List<float>(6); List<float> angs2 = new List<float>(3);
                    Single[] inades = r.ReadAngV();
                    Single[] angles = r.ReadAngI();                    
                    Single[] volts = r.ReadACVoltage(1, 3, 1);
                    // amps joins two current reads: the first three values from a 3-channel read
                    // and three more from a 6-channel read.
                    Single[] amps = new float[6]; Array.Copy(r.ReadACCurrent(1, 3, 1), amps, 3); Array.Copy(r.ReadACCurrent(1, 6, 1), 0, amps, 3, 3);
                    Single[] volts2 = r.ReadLLVoltage(1); int[] llu = new int[3] { 1200, 2300, 3100 };
                    for (int i = 0; i < 6; i++)
                    {
                        // Voltage angles are wrapped into (−180, 180] in place, then added as
                        // angle–magnitude pairs.
                        if (bw.vectorChannels.Contains(i + 1))
                        {
                            while (inades[i] <= -180) { inades[i] = (float)(inades[i] + 360); } while (inades[i] > 180) { inades[i] = (float)(inades[i] - 360); } vecs.Add(inades[i]); vecs.Add(volts[i]);
                        }
                        // Current pairs use the separate current angles, under codes ten times the
                        // channel number.
                        if (bw.vectorChannels.Contains((i + 1) * 10))
                        {
                            while (angles[i] <= -180) { angles[i] = (float)(angles[i] + 360); }
                            while (angles[i] > 180) { angles[i] = (float)(angles[i] - 360); } angs.Add(angles[i]); angs.Add(amps[i]);
                        }
                        // Line-to-line pairs reuse the phase voltage angle for index i with the
                        // matching line-to-line magnitude.
                        if (i < 3 && bw.vectorChannels.Contains(llu[i])) { while (inades[i] <= -180) { inades[i] = (float)(inades[i] + 360); } while (inades[i] > 180) { inades[i] = (float)(inades[i] - 360); } angs2.Add(inades[i]); angs2.Add(volts2[i]); }
                    }
                    // The output order is voltages, currents, line-to-line, the same as for the
                    // other logger types.
                    c = new Single[angs.Count + vecs.Count + angs2.Count];
                    Array.Copy(vecs.ToArray(), c, vecs.Count);
                    Array.Copy(angs.ToArray(), 0, c, vecs.Count, angs.Count);
                    Array.Copy(angs2.ToArray(), 0, c, angs.Count + vecs.Count, angs2.Count);
                }
            }
            else
            { // DEMAND, 
                // Trend series. Progress is reported about every hundredth of numRecord records.
                int renderCount = (int)Math.Ceiling(bw.numRecord / 100.0);
                // This seek is made only for a non-zero start. The loops below seek to
                // address[recordCount] themselves.
                if (bw.startRecord > 0) { br.BaseStream.Seek(address[bw.startRecord], SeekOrigin.Begin); }
                // Next is loading the data
                if (bw.code.qualifier == QUALIFIER.DEMAND || bw.code.qualifier == QUALIFIER.COST)
                {
                    // Demand and cost series come from GetDemand or GetDemandONE, which receive
                    // the name of the Record read method as a string.
                    unit = "Ch";                    
                    switch (bw.code.quantity)
                    {
                        case QUANTITY.LL_VOLTAGE:
                            break;
                        case QUANTITY.WATTS_CH4:
                            break;
                        case QUANTITY.WATTS:
                            // The one-per-integration second qualifier selects GetDemandONE. Every
                            // other second qualifier uses GetDemand, with the same arguments.
                            if (bw.code.second_qualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION) { c = GetDemand("ReadRPower", recordCount, bw.recordsToShow, bw.numRecord); } else { c = GetDemandONE("ReadRPower", recordCount, bw.recordsToShow, bw.numRecord); }
                            break;
                        case QUANTITY.VA:
                            if (bw.code.second_qualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION) { c = GetDemand("ReadAPower", recordCount, bw.recordsToShow, bw.numRecord); } else { c = GetDemandONE("ReadAPower", recordCount, bw.recordsToShow, bw.numRecord); }
                            break;
                        case QUANTITY.VOLTAGE:
                            if (bw.code.second_qualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION) { c = GetDemand("ReadACVoltage", recordCount, bw.recordsToShow, bw.numRecord); } else { c = GetDemandONE("ReadACVoltage", recordCount, bw.recordsToShow, bw.numRecord); }
                            break;
                        case QUANTITY.CURRENT:
                            if (bw.code.second_qualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION) { c = GetDemand("ReadACCurrent", recordCount, bw.recordsToShow, bw.numRecord); } else { c = GetDemandONE("ReadACCurrent", recordCount, bw.recordsToShow, bw.numRecord); }
                            break;
                        default:
                            break;
                    }
                } else {
                    switch (bw.code.quantity)
                    {
                        #region Gets voltage information
                        case QUANTITY.VOLTAGE:
                            // The unit string later chooses the report labels and the channel
                            // count used for them.
                            if (bw.code.qualifier == QUALIFIER.DC) { unit = "VDC"; } else { unit = "VAC"; }
                            // Types 0 and 1 read 256-byte records that give three values per
                            // channel. c is laid out as block (channel·3 + k)·numRecord + i.
                            if (h1.loggerType < 2)
                            {
                                c = new float[bw.numRecord * h1.numVChan * 3];
                                data = new byte[256];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] c2;
                                    if (bw.code.qualifier == QUALIFIER.DC) { c2 = r.ReadDCVoltage(vScale, h1.numVChan, v4Scale); } else { c2 = r.ReadACVoltage(vScale, h1.numVChan, v4Scale); }
                                    // Example with numRecord 100: record 7's channel-2 values go
                                    // to c[307], c[407] and c[507].
                                    c[i] = c2[0]; c[bw.numRecord + i] = c2[1]; c[bw.numRecord * 2 + i] = c2[2];
                                    if (h1.numVChan > 1)
                                    {
                                        c[bw.numRecord * 3 + i] = c2[3]; c[bw.numRecord * 4 + i] = c2[4]; c[bw.numRecord * 5 + i] = c2[5];
                                        if (h1.numVChan > 2)
                                        {
                                            c[bw.numRecord * 6 + i] = c2[6]; c[bw.numRecord * 7 + i] = c2[7]; c[bw.numRecord * 8 + i] = c2[8];
                                            if (h1.numVChan > 3) { c[bw.numRecord * 9 + i] = c2[9]; c[bw.numRecord * 10 + i] = c2[10]; c[bw.numRecord * 11 + i] = c2[11]; }
                                        }
                                    }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else if (h1.loggerType == 3)
                            {
                                // Logger type 3 reads use per-channel scales and the neutral flag,
                                // with the same triple layout written in a loop.
                                c = new float[bw.numRecord * h1.numVChan * 3];
                                data = new byte[recordLength];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    Single[] ram = r.ReadACVoltage(h1.vScales, h1.numVChan, h1.neutralON);
                                    for (int j = 0; j < h1.numVChan; j++)
                                    {
                                        for (int k = 0; k < 3; k++)
                                        {
                                            // (j·3 + k)·numRecord + i puts value k of channel j in
                                            // its own record-long block.
                                            c[(j * 3 + (k )) * bw.numRecord + i] = ram[j * 3 + (k )];
                                        }
                                    }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                // Logger type 2 gives one value per channel from an 87-byte
                                // record, so c has one block per channel.
                                c = new float[bw.numRecord * h1.numVChan];
                                data = new byte[87];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    Single[] cntr = r.ReadACVoltage(1, h1.numVChan, 1);
                                    for (int j = 0; j < h1.numVChan; j++) { c[j * bw.numRecord + i] = cntr[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }

                            break;
                        #endregion
                        #region Gets current information
                        case QUANTITY.CURRENT:
                            // Currents follow the voltage pattern, with iScale, i4Scale and
                            // numIChan.
                            if (bw.code.qualifier == QUALIFIER.DC) { unit = "IDC"; } else { unit = "IAC"; }

                            if (h1.loggerType < 2)
                            {
                                c = new float[bw.numRecord * h1.numIChan * 3];
                                data = new byte[256];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; } // This is placed as the start of a loop becuase otherwise a ReportProgress would need to be called to use
                                    // CancellationPending. Typically CancellationPending requires the method ReportProgress to be called to enable.
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] c2;
                                    if (bw.code.qualifier == QUALIFIER.DC) { c2 = r.ReadDCCurrent(iScale, h1.numIChan, i4Scale); } else { c2 = r.ReadACCurrent(iScale, h1.numIChan, i4Scale); }
                                    // As with voltage, each channel takes three consecutive blocks
                                    // of numRecord values.
                                    c[i] = c2[0]; c[bw.numRecord + i] = c2[1]; c[bw.numRecord * 2 + i] = c2[2];
                                    if (h1.numIChan > 1)
                                    {
                                        c[bw.numRecord * 3 + i] = c2[3]; c[bw.numRecord * 4 + i] = c2[4]; c[bw.numRecord * 5 + i] = c2[5];
                                        if (h1.numIChan > 2)
                                        {
                                            c[bw.numRecord * 6 + i] = c2[6]; c[bw.numRecord * 7 + i] = c2[7]; c[bw.numRecord * 8 + i] = c2[8];
                                            if (h1.numIChan > 3) { c[bw.numRecord * 9 + i] = c2[9]; c[bw.numRecord * 10 + i] = c2[10]; c[bw.numRecord * 11 + i] = c2[11]; }
                                        }
                                    }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else if (h1.loggerType == 3)
                            {
                                c = new float[bw.numRecord * h1.numIChan * 3];
                                data = new byte[recordLength];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    // Type 3 current reads pass h1.iScales and the neutral flag.
                                    Single[] ram = r.ReadACCurrent(h1.iScales, h1.numIChan, h1.neutralON);
                                    for (int j = 0; j < h1.numIChan; j++)
                                    {
                                        for (int k = 0; k < 3; k++) {
                                            c[(j * 3 + (k)) * bw.numRecord + i] = ram[j * 3 + (k)]; 
                                        } 
                                    }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                c = new float[bw.numRecord * h1.numIChan];
                                data = new byte[87];
                                int veg = h1.numIChan;
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    // Logger type 2 current reads use unit scales and one value
                                    // per channel.
                                    Single[] cntr = r.ReadACCurrent(1, veg, 1);
                                    for (int j = 0; j < h1.numIChan; j++) { c[j * bw.numRecord + i] = cntr[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #region Gets THD voltage information
                        case QUANTITY.THDV:
                            unit = "THDV";
                            if (h1.loggerType != 2)
                            {
                                // THD voltage uses three values per channel except on logger type
                                // 2, which gives one value per channel.
                                c = new float[bw.numRecord * (h1.numVChan * 3)];
                                data = new byte[256];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] cntr = r.ReadTHDV(h1.numVChan);
                                    c[i] = cntr[0]; c[bw.numRecord + i] = cntr[1]; c[bw.numRecord * 2 + i] = cntr[2];
                                    if (h1.numVChan > 1)
                                    {
                                        c[bw.numRecord * 3 + i] = cntr[3]; c[bw.numRecord * 4 + i] = cntr[4]; c[bw.numRecord * 5 + i] = cntr[5];
                                        if (h1.numVChan > 2)
                                        {
                                            c[bw.numRecord * 6 + i] = cntr[6]; c[bw.numRecord * 7 + i] = cntr[7]; c[bw.numRecord * 8 + i] = cntr[8];
                                            if (h1.numVChan > 3) { c[bw.numRecord * 9 + i] = cntr[9]; c[bw.numRecord * 10 + i] = cntr[10]; c[bw.numRecord * 11 + i] = cntr[11]; }
                                        }
                                    }
                                    recordCount++;
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                }
                            }
                            else
                            {
                                // On the logger type 2 path, c is sized by numIChan while the fill
                                // loop runs over numVChan.
                                c = new float[bw.numRecord * h1.numIChan];
                                data = new byte[87];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    Single[] cntr = r.ReadTHDV(h1.numVChan);
                                    for (int j = 0; j < h1.numVChan; j++) { c[j * bw.numRecord + i] = cntr[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #region Gets THD current information
                        case QUANTITY.THDI:
                            unit = "THDI";
                            if (h1.loggerType != 2)
                            {
                                // THD current matches the THD voltage layout, using numIChan.
                                c = new float[bw.numRecord * (h1.numIChan * 3)];
                                data = new byte[256];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    if (bw.CancellationPending) { break; }
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] cntr = r.ReadTHDI(h1.numIChan);
                                    c[i] = cntr[0]; c[bw.numRecord + i] = cntr[1]; c[bw.numRecord * 2 + i] = cntr[2];
                                    if (h1.numIChan > 1)
                                    {
                                        c[bw.numRecord * 3 + i] = cntr[3]; c[bw.numRecord * 4 + i] = cntr[4]; c[bw.numRecord * 5 + i] = cntr[5];
                                        if (h1.numIChan > 2)
                                        {
                                            c[bw.numRecord * 6 + i] = cntr[6]; c[bw.numRecord * 7 + i] = cntr[7]; c[bw.numRecord * 8 + i] = cntr[8];
                                            if (h1.numIChan > 3) { c[bw.numRecord * 9 + i] = cntr[9]; c[bw.numRecord * 10 + i] = cntr[10]; c[bw.numRecord * 11 + i] = cntr[11]; }
                                        }
                                    }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                c = new float[bw.numRecord * h1.numIChan];
                                data = new byte[87];
                                int veg = h1.numIChan;
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    Single[] cntr = r.ReadTHDI(veg);
                                    for (int j = 0; j < h1.numIChan; j++) { c[j * bw.numRecord + i] = cntr[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #region Gets Frequency information
                        case QUANTITY.FREQUENCY:
                            unit = "FRQ";
                            // mc is the frequency scale, the product of the two h1 frequency scale
                            // factors, passed to every ReadFrequency call.
                            float mc = (float)h1.fQDecScale * (float)h1.fQBinScale;
                            if (h1.loggerType != 2)
                            {
                                // Frequency yields three blocks per record except on logger type
                                // 2, which gives one.
                                c = new float[bw.numRecord * 3];
                                data = new byte[256];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] cntr = r.ReadFrequency(mc);
                                    c[i] = cntr[0]; c[bw.numRecord + i] = cntr[1]; c[bw.numRecord * 2 + i] = cntr[2];
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                c = new float[bw.numRecord];
                                data = new byte[87];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    Single[] cntr = r.ReadFrequency(mc);
                                    c[i] = cntr[0];
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #region Gets VA Apparint Power information
                        case QUANTITY.VA:
                            unit = "VA";
                            data = new byte[256];
                            // locPower starts as powScale. On logger type 2 it is replaced by
                            // h1.universalConnection before the read.
                            float locPower = powScale;
                            int renderSize;
                            if (h1.loggerType != 3)
                            {
                                if (h1.loggerType == 2) { locPower = h1.universalConnection; }
                                // renderSize is the number of power series: one per current phase
                                // plus one more, or just 1 when universalConnection is 2.
                                renderSize = h1.fakeIChan + 1;
                                if (h1.universalConnection == 2) { renderSize = 1; }
                                c = new float[bw.numRecord * renderSize];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] kva = r.ReadAPower(locPower, renderSize);
                                    // Each returned value k goes into block k at record i.
                                    // kva.Length decides how many blocks are filled.
                                    for (int j = 0; j < kva.Length; j++) { c[bw.numRecord * j + i] = kva[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                // Logger type 3 follows the same count rule and passes the
                                // per-channel power scales from h1.powScales.
                                if (h1.universalConnection != 2) { renderSize = h1.fakeIChan + 1; } else { renderSize = 1; }
                                c = new float[bw.numRecord * renderSize];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] kva = r.ReadAPower(h1.powScales, renderSize);
                                    for (int j = 0; j < renderSize; j++) { c[j * bw.numRecord + i] = kva[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #region Gets VaR Reactive Power infromation
                        case QUANTITY.VAR:
                            unit = "Var";
                            if (h1.loggerType != 3)
                            {
                                // Reactive power follows the same series count and scale rules as
                                // apparent power.
                                renderSize = h1.fakeIChan + 1;
                                if (h1.universalConnection == 2) { renderSize = 1; }
                                c = new float[bw.numRecord * renderSize];
                                data = new byte[256];
                                locPower = powScale;
                                if (h1.loggerType == 2) { locPower = h1.universalConnection; }
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] kvr = r.ReadKVAR(locPower, renderSize);
                                    for (int j = 0; j < kvr.Length; j++) { c[bw.numRecord * j + i] = kvr[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                if (h1.universalConnection != 2) { renderSize = h1.fakeIChan + 1; }
                                else { renderSize = 1; }
                                c = new float[bw.numRecord * renderSize];
                                // The type 3 path reads recordLength bytes per record.
                                data = new byte[recordLength];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, recordLength);
                                    Record r = InstantiateRecord(data);
                                    Single[] kvr = r.ReadKVAR(h1.powScales, renderSize);
                                    for (int j = 0; j < kvr.Length; j++) { c[bw.numRecord * j + i] = kvr[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        case QUANTITY.POWER_FACTOR:
                            #region Gets power factor
                            unit = "PF";
                            if (h1.loggerType != 3)
                            {
                                data = new byte[recordLength];
                                // Power factor takes the same scale choice. On logger type 2,
                                // locPower is set from universalConnection.
                                locPower = powScale; if (h1.loggerType == 2) { locPower = h1.universalConnection; };
                                renderSize = h1.fakeIChan + 1;
                                if (h1.universalConnection == 2) { renderSize = 1; }
                                c = new float[bw.numRecord * renderSize];
                                if (h1.loggerType == 2) { locPower = h1.universalConnection; };
                                // When bw.extraInfo is an Int32 array of length 5 whose fifth
                                // entry is 363, the scale passed in is negated.
                                if (bw.extraInfo != null && bw.extraInfo.GetType()==typeof(Int32[]))
                                {
                                    Int32[] extraData = (Int32[])bw.extraInfo;
                                    if (extraData.Length==5 && extraData[4]==363) { locPower = locPower * -1; }
                                }
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, recordLength);
                                    Record r = InstantiateRecord(data);
                                    Single[] kvr = r.ReadPowerFactor(locPower, renderSize);                                    
                                    for (int j = 0; j < kvr.Length; j++) { c[bw.numRecord * j + i] = kvr[j]; }                                    
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }                                    
                                    recordCount++;
                                }
                                if (locPower < 0) { locPower = locPower * -1; }
                            }
                            else // New Pq Node start                                
                            {
                                // Logger type 3 requests fakeIChan values but sizes c for one
                                // block more.
                                renderSize = h1.fakeIChan;
                                c = new float[bw.numRecord * (renderSize+1)];
                                data = new byte[recordLength];
                                for (int i = 0; i < bw.numRecord; i++) {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, recordLength);
                                    Record r = InstantiateRecord(data);
                                    Single[] kvr = r.ReadPowerFactor(h1.powScales, renderSize);
                                    for (int j = 0; j < kvr.Length; j++) {
                                        c[bw.numRecord * j + i] = kvr[j];
                                    }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #endregion
                        #region Gets V unbalance information
                        case QUANTITY.UNBAL_V:
                            unit = "VUB";
                            if (h1.loggerType != 2)
                            {
                                // Voltage unbalance gives three blocks per record, or one on
                                // logger type 2.
                                c = new float[bw.numRecord * 3];
                                data = new byte[256];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] aaaa = r.ReadUnbalV();
                                    c[i] = aaaa[0]; c[bw.numRecord + i] = aaaa[1]; c[bw.numRecord * 2 + i] = aaaa[2];
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                c = new float[bw.numRecord];
                                data = new byte[87];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    Single[] aaaa = r.ReadUnbalV();
                                    c[i] = aaaa[0];
                                    // On this path progress is reported for every record, not only
                                    // on the renderCount steps.
                                    bw.ReportProgress(1);
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #region Gets I unbalance information
                        case QUANTITY.UNBAL_I:
                            unit = "IUB";
                            if (h1.loggerType != 2)
                            {
                                // Current unbalance mirrors voltage unbalance with ReadUnbalI.
                                c = new float[bw.numRecord * 3];
                                data = new byte[256];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    Single[] aaaa = r.ReadUnbalI();
                                    c[i] = aaaa[0]; c[bw.numRecord + i] = aaaa[1]; c[bw.numRecord * 2 + i] = aaaa[2];
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                c = new float[bw.numRecord];
                                data = new byte[87];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record r = InstantiateRecord(data);
                                    Single[] aaaa = r.ReadUnbalI();
                                    c[i] = aaaa[0];
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #region Gets Watt information
                        case QUANTITY.WATTS:
                            unit = "Ch";
                            data = new byte[256];
                            // Watts use powScale, or universalConnection on logger type 2. The
                            // series count rule matches the other power quantities.
                            locPower = powScale; if (h1.loggerType == 2) { locPower = h1.universalConnection; };
                            if (h1.loggerType != 3)
                            {
                                if (h1.universalConnection != 2) { renderSize = h1.fakeIChan + 1; }
                                else { renderSize = 1; }
                                c = new float[bw.numRecord * renderSize];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    // ReadRPower returns one value per series, and each value goes
                                    // into its own record-long block.
                                    Single[] feva = r.ReadRPower(locPower, renderSize);
                                    for (int j = 0; j < feva.Length; j++) { c[bw.numRecord * j + i] = feva[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            else
                            {
                                renderSize = h1.fakeIChan + 1;
                                if (h1.universalConnection == 2) { renderSize = 1; }
                                c = new float[bw.numRecord * renderSize];
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                    br.Read(data, 0, 256);
                                    Record r = InstantiateRecord(data);
                                    // Logger type 3 passes h1.powScales and copies exactly
                                    // renderSize values.
                                    Single[] feva = r.ReadRPower(h1.powScales, renderSize);
                                    for (int j = 0; j < renderSize; j++) { c[j * bw.numRecord + i] = feva[j]; }
                                    if (i % renderCount == 0) { bw.ReportProgress(1); }
                                    recordCount++;
                                }
                            }
                            break;
                        #endregion
                        #region Gets It information
                        case QUANTITY.IT:
                            #region getIt
                            unit = "It";
                            // The output is one record-long block per current channel, holding the
                            // square root of a weighted sum of squared harmonic amplitudes.
                            c = new float[bw.numRecord * h1.numIChan];
                            // indice gets the odd orders 1, 3, 5, … 99, one per table weight. The
                            // weights are squared in place.
                            int[] indice = new int[50];
                            float[] toInom = { 0.50f, 30.00f, 225.00f, 650.00f, 1320.00f, 2260.00f, 3360.00f, 4350.00f, 5100.00f, 5630.00f, 6050.00f, 6370.00f, 6680.00f, 6970.00f, 7320.00f,
                            7820.00f, 8330.00f, 8830.00f, 9330.00f, 9840.00f, 10340.00f, 10600.00f, 10405.00f, 10210.00f, 9820.00f, 9205.00f, 8740.00f, 8090.00f, 7410.00f, 6730.00f, 6130.00f,
                            5265.00f, 4400.00f, 3700.00f, 3225.00f, 2750.00f, 2190.00f, 1924.00f, 1658.00f, 1392.00f, 1126.00f, 860.00f, 800.00f, 0, 0, 0, 0, 0, 0, 0 };
                            // Each weight is squared, so the root of the sum below combines
                            // weight·amplitude terms as a root-sum-square.
                            for (int i = 0; i < 50; i++) { indice[i] = 2 * i + 1; toInom[i] = (float)Math.Pow(toInom[i], 2); }
                            double angl = 2 * Math.PI;
                            // This table covers one cycle with (j+1) steps and is rebuilt only
                            // when its length differs from samplesPerCycle.
                            if (sinThis.Length != h1.samplesPerCycle)
                            {
                                sinThis = new double[h1.samplesPerCycle];
                                for (int j = 0; j < h1.samplesPerCycle; j++) { sinThis[j] = angl * (j + 1) / h1.samplesPerCycle; }
                            }
                            data = new Byte[recordLength + h1.numWave * h1.waveLength];
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, data.Length);
                                Record r = InstantiateRecord(data);
                                Single[] sumIt = new Single[h1.numIChan];
                                for (int j = 0; j < indice.Length; j++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    // For each order, GetFundamental returns one amplitude per
                                    // current channel. Its square times the squared weight is
                                    // added.
                                    Single[] ram = r.GetFundamental(h1.numWave, false, h1.numIChan, sinThis, iScale, i4Scale, indice[j], h1.samplesPerCycle);
                                    for (int k = 0; k < h1.numIChan; k++) { sumIt[k] += (Single)Math.Pow(ram[k], 2) * toInom[j]; }
                                }
                                for (int k = 0; k < h1.numIChan; k++) { c[bw.numRecord * k + i] = (Single)Math.Sqrt(sumIt[k]); }
                                recordCount++;
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                            }
                            #endregion
                            break;
                        #endregion
                        #region Gets Tif information
                        case QUANTITY.TIF:
                            unit = "TIF";
                            // The TIF case redoes the setup of the IT case: odd orders, squared
                            // weights and a one-cycle angle table.
                            indice = new int[50];
                            toInom = new float[] { 0.50f, 30.00f, 225.00f, 650.00f, 1320.00f, 2260.00f, 3360.00f, 4350.00f, 5100.00f, 5630.00f, 6050.00f, 6370.00f, 6680.00f, 6970.00f, 7320.00f,
                            7820.00f, 8330.00f, 8830.00f, 9330.00f, 9840.00f, 10340.00f, 10600.00f, 10405.00f, 10210.00f, 9820.00f, 9205.00f, 8740.00f, 8090.00f, 7410.00f, 6730.00f, 6130.00f,
                            5265.00f, 4400.00f, 3700.00f, 3225.00f, 2750.00f, 2190.00f, 1924.00f, 1658.00f, 1392.00f, 1126.00f, 860.00f, 800.00f, 0, 0, 0, 0, 0, 0, 0 };
                            for (int i = 0; i < 50; i++) { indice[i] = 2 * i + 1; toInom[i] = (float)Math.Pow(toInom[i], 2); }
                            angl = 2 * Math.PI;
                            if (sinThis.Length != h1.samplesPerCycle)
                            {
                                sinThis = new double[h1.samplesPerCycle];
                                for (int j = 0; j < h1.samplesPerCycle; j++) { sinThis[j] = angl * (j + 1) / h1.samplesPerCycle; }
                            }
                            c = new float[bw.numRecord * h1.numIChan];
                            data = new byte[recordLength + h1.numWave * h1.waveLength];
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, data.Length); Record r = InstantiateRecord(data);
                                Single[] sumIt = new Single[h1.numIChan];
                                // recIt holds the AC current values, three per channel.
                                Single[] recIt = r.ReadACCurrent(iScale, h1.numIChan, i4Scale);
                                for (int j = 0; j < indice.Length; j++)
                                {
                                    Single[] ram = r.GetFundamental(h1.numWave, false, h1.numIChan, sinThis, iScale, i4Scale, indice[j], h1.samplesPerCycle);
                                    for (int k = 0; k < h1.numIChan; k++) { sumIt[k] += (Single)Math.Pow(ram[k], 2) * toInom[j]; }
                                }
                                // The weighted root-sum-square is divided by the middle value of
                                // each channel's triple. A zero there gives an infinite or NaN
                                // float, not an exception.
                                for (int k = 0; k < h1.numIChan; k++) { c[bw.numRecord * k + i] = (Single)Math.Sqrt(sumIt[k]) / recIt[k * 3 + 1]; }
                                recordCount++;
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                            }
                            break;
                        #endregion
                        #region Gets TDD information
                        case QUANTITY.TDD:
                            // The TDD angle table spans the whole record, samplesPerCycle·numWave
                            // samples.
                            int renderSizeIt = h1.samplesPerCycle * h1.numWave;
                            angl = 2 * Math.PI;
                            if (sinThis.Length != renderSizeIt)
                            {
                                sinThis = new double[renderSizeIt];
                                for (int j = 0; j < renderSizeIt; j++) { sinThis[j] = angl * (j + 1) / renderSizeIt; }
                            }
                            unit = "TDD";
                            c = new float[bw.numRecord * h1.numIChan];
                            data = new byte[recordLength + h1.numWave * h1.waveLength];
                            // The divisor dem comes from bw.extraInfo when that is a non-zero
                            // Single. Otherwise the records are scanned for the largest middle AC
                            // current value of any channel.
                            float dem; if (bw.extraInfo != null && (Single)bw.extraInfo != 0) { dem = (Single)bw.extraInfo; }
                            else
                            {
                                // The scan resets and fills the autoRatedI field, which keeps the
                                // detected value after this method returns.
                                autoRatedI = -1;
                                for (int i = 0; i < bw.numRecord; i++)
                                {
                                    if (bw.CancellationPending) { break; }
                                    // The scan reads address[i] from record 0, not from
                                    // bw.startRecord.
                                    br.BaseStream.Seek(address[i], SeekOrigin.Begin);
                                    br.Read(data, 0, data.Length);
                                    Record hmm = InstantiateRecord(data);
                                    Single[] recIt;
                                    if (h1.loggerType != 3) { recIt = hmm.ReadACCurrent(h1.iScale, h1.numIChan, h1.i4Scale); } else { recIt = hmm.ReadACCurrent(h1.iScales, h1.numIChan, IsCh4On()); }
                                    List<float> quickSave = new List<float>();
                                    for (int j = 0; j < h1.numIChan; j++) { quickSave.Add(recIt[j * 3 + 1]); }
                                    // quickSave holds each channel's middle AC current value for
                                    // this record, and its maximum updates autoRatedI.
                                    float testerCase = quickSave.Max(); if (testerCase > autoRatedI) { autoRatedI = testerCase; }
                                }
                                dem = autoRatedI;
                            }
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, data.Length); Record r = InstantiateRecord(data);
                                Single[] sumIt; Single[] recIt;
                                if (h1.loggerType != 3)
                                {
                                    sumIt = r.GetFundamental(h1.numWave, false, h1.numIChan, sinThis, h1.iScale, h1.i4Scale, 1, h1.samplesPerCycle);
                                    recIt = r.ReadTHDIAvg(h1.numIChan);
                                }
                                else
                                {
                                    // Logger type 3 passes the whole h1.iScales array, its last
                                    // entry as the fourth-channel scale, and recordLength.
                                    sumIt = r.GetFundamental(h1.numWave, false, h1.numIChan, sinThis, h1.iScales, h1.iScales.Last(), 1, h1.samplesPerCycle, recordLength);
                                    recIt = r.ReadTHDIAvg(h1.numIChan);
                                }
                                // Each value is the product of the THDI average and the
                                // fundamental from GetFundamental, divided by dem.
                                for (int j = 0; j < h1.numIChan; j++) { c[bw.numRecord * j + i] = (recIt[j] * sumIt[j]) / dem; }
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                                recordCount++;
                            }
                            break;
                        #endregion
                        #region Gets Ch4 power information
                        case QUANTITY.WATTS_CH4:
                            unit = "Ch4";
                            // Fourth-channel power quantities give one series, with one value per
                            // record read using pow4Scale.
                            c = new float[bw.numRecord];
                            data = new byte[256];
                            float minreading = float.MaxValue; float maxreading = float.MinValue;
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, 256);
                                Record r = InstantiateRecord(data);
                                // minreading and maxreading follow the series extremes for the
                                // records read.
                                c[i] = r.ReadR4Power(pow4Scale);
                                if (c[i] < minreading) { minreading = c[i]; }
                                if (c[i] > maxreading) { maxreading = c[i]; }
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                                recordCount++;
                            }
                            break;
                        #endregion
                        #region Gets Ch4 Va infomration
                        case QUANTITY.VA_CH4:
                            unit = "Ch4";
                            c = new float[bw.numRecord];
                            data = new byte[256];
                            minreading = float.MaxValue; maxreading = float.MinValue;
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, 256);
                                Record r = InstantiateRecord(data);
                                c[i] = r.ReadA4Power(pow4Scale);
                                if (c[i] < minreading) { minreading = c[i]; }
                                if (c[i] > maxreading) { maxreading = c[i]; }
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                                recordCount++;
                            }
                            break;
                        #endregion
                        #region Gets Ch4 VaR information
                        case QUANTITY.VAR_CH4:
                            unit = "Ch4";
                            c = new float[bw.numRecord];
                            data = new byte[256];
                            // Fourth-channel reactive power uses pow4Scale through locPower.
                            locPower = pow4Scale;
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, 256);
                                Record r = InstantiateRecord(data);
                                c[i] = r.ReadCh4KVAR(locPower);
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                                recordCount++;
                            }
                            break;
                        #endregion
                        #region Gets Ch4 PF
                        case QUANTITY.PF_CH4:
                            data = new byte[256];
                            unit = "Ch4";
                            c = new float[bw.numRecord];
                            renderSize = 1;
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, 256);
                                Record r = InstantiateRecord(data);
                                // The fourth-channel power factor is read as one value per record.
                                Single ha = r.ReadPF4(pow4Scale);
                                c[i] = ha;
                                recordCount++;                                
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                            }
                            break;
                        #endregion
                        #region Gets Pst information
                        case QUANTITY.PST:
                            unit = "PST";
                            // Flicker series have one block per phase, counted by fakeVChan.
                            c = new float[bw.numRecord * h1.fakeVChan];
                            data = new byte[256];
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, 256);
                                Record r = InstantiateRecord(data);
                                Single[] mere = r.ReadPST(h1.fakeVChan);
                                for (int j = 0; j < h1.fakeVChan; j++) { c[bw.numRecord * j + i] = mere[j]; }
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                                recordCount++;
                            }
                            break;
                        #endregion
                        #region Gets Plt information
                        case QUANTITY.PLT:
                            unit = "PLT";
                            c = new float[bw.numRecord * h1.fakeVChan];
                            data = new byte[256];
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                if (bw.CancellationPending) { break; }
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, 256);
                                Record r = InstantiateRecord(data);
                                Single[] mere = r.ReadPLT(h1.fakeVChan);
                                for (int j = 0; j < h1.fakeVChan; j++) { c[bw.numRecord * j + i] = mere[j]; }
                                if (i % renderCount == 0) { bw.ReportProgress(1); }
                                recordCount++;
                            }
                            break;
                        #endregion
                        #region Gets VLL information
                        case QUANTITY.LL_VOLTAGE:
                            unit = "VLL";                            
                            data = new byte[recordLength + h1.numWave * h1.waveLength];
                            // With universalConnection 1, only pair 1–2 is produced as a
                            // min/avg/max triple. Otherwise three pairs give nine blocks.
                            if (h1.universalConnection == 1) { c = new float[bw.numRecord * 3]; renderSize = 1; } else { c = new float[bw.numRecord*9]; renderSize = 3; }
                            for (int i = 0; i < bw.numRecord; i++)
                            {
                                br.BaseStream.Seek(address[recordCount], SeekOrigin.Begin);
                                br.Read(data, 0, data.Length);
                                Record r = InstantiateRecord(data);
                                // rW and rZ walk the pairs 1–2, 2–3 and 3–1. rZ wraps back to 1
                                // after 3.
                                int rW = 1, rZ = 2;
                                for (int j = 0; j < renderSize*3; j += 3) {
                                    Single[] discoLou;
                                    if (h1.loggerType != 3) {
                                        // For types other than 3, the pair waveform comes straight
                                        // from ReadWaveLLVoltage.
                                        discoLou = r.ReadWaveLLVoltage(vScale, h1.numWave, rW, rZ, true, h1.samplesPerCycle);
                                    } else {
                                        discoLou = new Single[h1.samplesPerCycle];
                                        Single[] A = r.ReadWaveVoltage(h1.vScales[rW-1], rW, true, h1.samplesPerCycle, recordLength);
                                        Single[] B = r.ReadWaveVoltage(h1.vScales[rZ - 1], rZ, true, h1.samplesPerCycle, recordLength);
                                        // For logger type 3, the pair is built as B − A from two
                                        // phase waveforms, each read with its own scale.
                                        for (int p = 0; p < A.Length; p++) { discoLou[p] = B[p] - A[p]; }
                                    }
                                    
                                    float minVll = float.MaxValue, maxVll = float.MinValue, avgVll = 0;
                                    // Each cycle's RMS is √(Σx²/samplesPerCycle). A sine of peak
                                    // 100 gives about 70.7. The smallest, average and largest
                                    // cycle RMS over numWave cycles are kept.
                                    for (int k = 0; k < h1.numWave; k++)
                                    {
                                        float[] cuts = new float[h1.samplesPerCycle];
                                        Array.Copy(discoLou, k * h1.samplesPerCycle, cuts, 0, h1.samplesPerCycle);
                                        float bits = 0;
                                        for (int l = 0; l < h1.samplesPerCycle; l++) { bits += (float)Math.Pow(cuts[l], 2); }
                                        bits = (float)Math.Sqrt(bits / h1.samplesPerCycle);
                                        if (bits > maxVll) { maxVll = bits; }
                                        if (bits < minVll) { minVll = bits; }
                                        avgVll += bits;
                                    }
                                    // The triple goes into blocks j, j+1 and j+2, in the order
                                    // min, average, max.
                                    c[j * bw.numRecord + i] = minVll; c[(j+1) * bw.numRecord + i] = avgVll / h1.numWave; c[(j+2) * bw.numRecord + i] = maxVll; 
                                    rW++; rZ++; if (rZ > 3) { rZ = 1; }
                                }
                                if (i % renderCount == 0) { bw.ReportProgress(1); } recordCount++;
                            }
                            break;
                            #endregion
                    }
                }
            }
            }
            #endregion

            // mod remains 0 for percent, power factor, frequency and flicker output, and is also 0
            // after a cancellation.
            Single mod = 0;
            string partialUnitPrefix = "";
            string partialUnitSuffix = "";
            // isCh4 starts from IsCh4On() and is overridden for quantities whose channel-4 status
            // depends on the quantity itself.
            bool isCh4 = IsCh4On();
            if (!bw.CancellationPending)
            {
                // Both percent second qualifiers use "%" as prefix and suffix, whatever the
                // quantity.
                if ((int)bw.code.second_qualifier == 0 || bw.code.second_qualifier == SECOND_QUALIFIER.PERCENT_RMS)
                {
                    partialUnitPrefix = "%"; partialUnitSuffix = "%";
                }
                else if (bw.code.quantity == QUANTITY.CURRENT)
                {
                    // Current scale: iDecScale / 1.25. With iDecScale 10, mod is 8.
                    mod = h1.iDecScale / 1.25f;
                    partialUnitPrefix = h1.precision.GetUnit("A"); partialUnitSuffix = h1.precision.GetUnit4("A");
                }
                else if (bw.code.quantity == QUANTITY.VOLTAGE || bw.code.quantity == QUANTITY.LL_VOLTAGE)
                {
                    mod = h1.vDecScale / 1.25f;
                    partialUnitPrefix = h1.precision.GetUnit("V"); partialUnitSuffix = h1.precision.GetUnit4("V");
                    // Line-to-line voltage never counts as channel 4.
                    if (bw.code.quantity == QUANTITY.LL_VOLTAGE) { isCh4 = false; }
                }
                else if (bw.code.quantity == QUANTITY.WATTS || bw.code.quantity == QUANTITY.WATTS_CH4)
                {
                    isCh4 = bw.code.quantity == QUANTITY.WATTS_CH4;
                    // When bw.extraInfo is an Object array of any length other than 7, it is
                    // replaced by its second element cast to Boolean.
                    if (bw.extraInfo != null && bw.extraInfo.GetType() == typeof(Object[]))
                    {
                        Object[] extraData = (Object[])bw.extraInfo;
                        if (extraData.Length != 7) { bw.extraInfo = (Boolean)extraData[1]; }
                    }
                    if (bw.code.qualifier != QUALIFIER.COST)
                    {
                        // Power scale: vDecScale·iDecScale / 1.25² / 1000. With both scales at 10,
                        // mod is 0.064.
                        mod = h1.vDecScale * h1.iDecScale / 1.25f / 1.25f / 1000f; 
                        partialUnitPrefix = h1.precision.GetUnit("kW"); partialUnitSuffix = h1.precision.GetUnit4("kW");
                    }
                    else
                    {
                        mod = h1.vDecScale * h1.iDecScale / 1.25f / 1.25f / 1000f;
                        // Cost uses the same power scale but labels the values with "$".
                        partialUnitPrefix = "$"; partialUnitSuffix = "$";
                    }
                }
                else if (bw.code.quantity == QUANTITY.VA || bw.code.quantity == QUANTITY.VA_CH4)
                {
                    isCh4 = bw.code.quantity == QUANTITY.VA_CH4;
                    mod = h1.vDecScale * h1.iDecScale / 1.25f / 1.25f / 1000f;
                    partialUnitPrefix = h1.precision.GetUnit("kVA"); partialUnitSuffix = h1.precision.GetUnit4("kVA");
                }
                else if (bw.code.quantity == QUANTITY.VAR || bw.code.quantity == QUANTITY.VAR_CH4)
                {
                    isCh4 = bw.code.quantity == QUANTITY.VAR_CH4;
                    mod = h1.vDecScale * h1.iDecScale / 1.25f / 1.25f / 1000f;
                    partialUnitPrefix = h1.precision.GetUnit("kVar"); partialUnitSuffix = h1.precision.GetUnit4("kVar");
                }
                else if (bw.code.quantity == QUANTITY.POWER_FACTOR || bw.code.quantity == QUANTITY.PF_CH4)
                {
                    isCh4 = bw.code.quantity == QUANTITY.PF_CH4;
                    partialUnitPrefix = "X"; partialUnitSuffix = "X";                    
                }
                else if (bw.code.quantity == QUANTITY.FREQUENCY)
                {
                    isCh4 = false;
                    partialUnitPrefix = "Hz"; partialUnitSuffix = "Hz";
                }
                else if (bw.code.quantity == QUANTITY.PST || bw.code.quantity == QUANTITY.PLT)
                {
                    isCh4 = false;
                    partialUnitPrefix = ""; partialUnitSuffix = "";
                }
                else { partialUnitPrefix = "%"; partialUnitSuffix = "%"; }


                // For logger type 3, any positive scale factor is divided by 100.
                if (mod > 0 && h1.loggerType == 3) { mod = mod / 100; }
            }

            // The report section runs once per code key, only for trend branches that set unit,
            // and not after cancellation.
            if (unit.Length > 0 && !reportTable.ContainsKey(bw.code.ToString()) && !bw.CancellationPending)
            {
                // This code handles grabbing the template labels for the report being generated.
                bool isPower = false;
                // phx is the number of labelled channels. It defaults to numIChan and is changed
                // for each unit family below.
                int phx = h1.numIChan;
                if (unit == "VAC" || unit == "VDC" || unit == "THDV")
                {
                    phx = h1.numVChan;
                }
                else if (unit == "FRQ" || unit == "VUB" || unit == "IUB")
                {
                    phx = 1;
                }
                else if (unit == "Ch" || unit == "Var" || unit == "VA" || unit == "PF")
                {
                    // Power units add one label for the total series, up to four.
                    // universalConnection 2 keeps a single label.
                    if (phx < 4) { phx++; } // Added to catch Iavg for monophases
                    if (h1.universalConnection == 2) { phx = 1; }
                    isPower = true;
                }
                else if (unit == "Ch4") { phx = 1;  }
                else if (unit == "VLL")
                {
                    if (h1.universalConnection == 1) { phx = 1; } else { phx = 3; }
                } else if (unit == "PST" || unit == "PLT")
                {
                    phx = h1.fakeVChan;
                }

                string[] boxes = new string[phx];
                // failsafe is true when each record has more values than labels, meaning
                // min/avg/max triples. For example, 3 channels × 3 values over 100 records give
                // 900 / 100 = 9 > 3.
                bool failsafe = (c.Length / bw.numRecord) > phx; // Unlocks Max/Avg/Min Tags
                reportTable.Add(bw.code.ToString() + "minmax?", failsafe); // In the context of labeling this is stored in a map to be read out later. Upper limit is based on the size of these labels.
                // cutSub is the values per label and cut is one third of that. With 900 values and
                // 3 labels, cutSub is 300 and cut is 100.
                int cutSub = c.Length / phx; int cut = cutSub / 3; // This separates the data based on a clump type
                                                                  // This segement will render the names of the labels.
                if (unit == "Ch4")
                {
                    boxes[0] = "Ch4";
                    // The single Ch4 series uses the whole of c as one block, with cut 0.
                    cutSub = c.Length;
                    cut = 0;
                }
                else if (unit == "VLL")
                {
                    boxes[0] = "V12";
                    if (boxes.Length > 1) { boxes[1] = "V23"; boxes[2] = "V31"; }
                }
                else
                {
                    // Default labels are unit plus 1-based index, such as VAC1, VAC2 and VAC3.
                    for (int i = 1; i <= phx; i++)
                    {
                        boxes[i - 1] = unit + i;
                    }
                    // Logger type 0 with waveLength above 3072 renames the last non-power label to
                    // channel 4.
                    if (h1.loggerType == 0 && !isPower && phx > 1 && h1.waveLength > 3072 && unit != "PST" && unit != "PLT")
                    {
                        boxes[phx - 1] = unit + "4";
                    }
                    cutSub = c.Length / phx;
                    cut = cutSub / 3;
                }
                // For power units, the last label is always "Total".
                if (isPower) { boxes[boxes.Length - 1] = "Total"; }
                reportTable.Add(bw.code.ToString(), boxes);
                for (int i = 1; i <= phx; i++)
                { // i is the current chan and i0 is used for indexing
                    // i0 is taken before i may jump to 4, so the data slice is still the last
                    // block while the keys use channel 4. After the jump the loop ends because i
                    // exceeds phx.
                    int i0 = i - 1;
                    // This context will take the past data and sort via min/max
                    if ((phx > 1 && !isPower && i == phx && h1.loggerType == 0 && unit != "VLL" && h1.waveLength > 3072 && unit != "PST" && unit != "PLT") ||
                        (isPower && h1.universalConnection == 2)) { i = 4; }
                    // In triple mode the first third is searched for the minimum, the third third
                    // for the maximum, and the middle third for the min, max and mean of the
                    // averages.
                    if (failsafe)
                    {
                        var comp = new Single[cut]; var comp2 = new Single[cut]; var comp3 = new Single[cut];
                        Array.Copy(c, i0*cutSub, comp, 0, cut);
                        Array.Copy(c, i0 * cutSub + cut, comp2, 0, cut);
                        Array.Copy(c, i0 * cutSub + cut * 2, comp3, 0, cut);
                        DateTime xc;
                        Single hld3 = comp.Min();
                        // Array.IndexOf returns the first record holding the extreme. That offset
                        // plus bw.startRecord selects a day value in time, which is added to OLD.
                        xc = OLD.AddDays(time[Array.IndexOf(comp, hld3) + bw.startRecord]);
                        reportTable.Add(bw.code.ToString() + i + "mininst", hld3);
                        reportTable.Add(bw.code.ToString() + i + "mininsttime", xc);
                        
                        hld3 = comp3.Max();
                        xc = OLD.AddDays(time[Array.IndexOf(comp3, hld3) + bw.startRecord]);
                        reportTable.Add(bw.code.ToString() + i + "maxinst", hld3);
                        reportTable.Add(bw.code.ToString() + i + "maxinsttime", xc);

                        hld3 = comp2.Min();
                        xc = OLD.AddDays(time[Array.IndexOf(comp2, hld3) + bw.startRecord]);
                        reportTable.Add(bw.code.ToString() + i + "minavg", hld3);
                        reportTable.Add(bw.code.ToString() + i + "minavgtime", xc);

                        hld3 = comp2.Max();
                        xc = OLD.AddDays(time[Array.IndexOf(comp2, hld3) + bw.startRecord]);
                        reportTable.Add(bw.code.ToString() + i + "maxavg", hld3);
                        reportTable.Add(bw.code.ToString() + i + "maxavgtime", xc);
                        reportTable.Add(bw.code.ToString() + i + "avg", comp2.Average());

                    }
                    else
                    {
                        // Without triples, each label's block is one series and only the
                        // average-style keys are stored.
                        Single[] comp2 = new Single[cutSub]; Array.Copy(c, cutSub * i0, comp2, 0, cutSub);
                        DateTime xc;
                        Single hld3 = comp2.Min();
                        xc = OLD.AddDays(time[Array.IndexOf(comp2, hld3) + bw.startRecord]);
                        reportTable.Add(bw.code.ToString() + i + "minavg", hld3);
                        reportTable.Add(bw.code.ToString() + i + "minavgtime", xc);

                        hld3 = comp2.Max();
                        xc = OLD.AddDays(time[Array.IndexOf(comp2, hld3) + bw.startRecord]);
                        reportTable.Add(bw.code.ToString() + i + "maxavg", hld3);
                        reportTable.Add(bw.code.ToString() + i + "maxavgtime", xc);
                        reportTable.Add(bw.code.ToString() + i + "avg", comp2.Average());
                    }
                }
                // The unit key stores the unit prefix chosen above.
                reportTable.Add(bw.code + "unit", partialUnitPrefix);
            }
            if (s != null && !bw.CancellationPending)
            {
                // Harmonic results pass recordsToShow and currentChan. Other results pass the
                // record count and bw.startRecord.
                if (bw.code.qualifier == QUALIFIER.HARMONICS)
                {
                    wc = new WorkCompleteArgs(c, bw.code, bw.recordsToShow, mod, currentChan, h1.precision.GetPrec(partialUnitPrefix), partialUnitPrefix, partialUnitSuffix, bw.extraInfo, isCh4, 0);
                }
                else if (bw.code.qualifier != QUALIFIER.DEMAND)
                {
                    wc = new WorkCompleteArgs(c, bw.code, bw.numRecord, mod, bw.startRecord, h1.precision.GetPrec(partialUnitPrefix), partialUnitPrefix, partialUnitSuffix, bw.extraInfo, isCh4, bw.channel);
                }
                else
                {
                    // The demand count divides c by the series count: numVChan for voltage,
                    // numIChan for current, 1 when universalConnection is 2, and otherwise
                    // fakeIChan + 1.
                    int renderSize = h1.fakeIChan + 1; if (bw.code.quantity == QUANTITY.VOLTAGE) { renderSize = h1.numVChan; }
                    else if (bw.code.quantity == QUANTITY.CURRENT) { renderSize = h1.numIChan; }
                    else if (h1.universalConnection == 2) { renderSize = 1; }
                    wc = new WorkCompleteArgs(c, bw.code, c.Length / renderSize, mod, bw.startRecord, h1.precision.GetPrec(partialUnitPrefix), partialUnitPrefix, partialUnitSuffix, bw.extraInfo, isCh4, bw.channel);
                }
            }
            else if (bw.CancellationPending)
            {
                // A cancelled run replaces wc with a marker carrying only the CANCELLED quantity.
                wc = new WorkCompleteArgs(QUANTITY.CANCELLED);
            }
        }
    }
}
