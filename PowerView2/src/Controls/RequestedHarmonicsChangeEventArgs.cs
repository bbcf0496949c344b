using System;

namespace PowerView2.Controls
{
    /// <summary>
    /// Request event that indicates that a harmonic change was requested. 
    /// </summary>
    public class RequestedHarmonicsChangeEventArgs : EventArgs {
        /// <summary>
        /// These hold the wave window and the harmonic range after it was snapped to whole bins of
        /// 1/NumberOfWaves. The values are fixed when the object is built, and nothing here checks
        /// that minimum is at most maximum.
        /// </summary>
        private double _StartWave;
        private int _NumberOfWaves;
        private double _MinimumHarmonic;
        private double _MaximumHarmonic;

        /// <summary>
        /// The Current StartWave is the first waveform it will label for the post Fast Fourier Transform
        /// </summary>
        public double StartWave
        {
            get { return _StartWave; }
        }

        /// <summary>
        /// The Current NumberOfWaveforms is the number of Waveform to be labeled with its harmonic frequency
        /// after the Fast Fourier Transform
        /// </summary>
        public int NumberOfWaves
        {
            get { return _NumberOfWaves; }

        }

        /// <summary>
        /// The Current MinimumHarmonic is the label for the Waveform Number that the System has
        /// after the Fast Fourier Transform 
        /// </summary>
        public double MinimumHarmonic
        {
            get { return _MinimumHarmonic; }
        }

        /// <summary>
        /// The Current MaximumHarmonic is the last label of the Number of Waveforms that the System has
        /// after the Fast Fourier Transform
        /// </summary>
        public double MaximumHarmonic
        {
            get { return _MaximumHarmonic; }

        }

        /// <summary>
        /// Constructor that defines the current starting waveform, numbers and number of waveform, and
        /// the harmonics that are used to begin the requested harmonic change.      
        /// </summary>
        /// <param name="TheStartWave">The Initial Number that is the first Waveform.</param> 
        /// <param name="TheNumberOfWaves">The Number of Waveform Required to be Labeled </param>
        /// <param name="TheMinimumHarmonic">The Initial Label of the Waveform:harmonic frequency </param>
        /// <param name="TheMaximumHarmonic">The End Label of the Waveform:harmonic frequency </param>
        public RequestedHarmonicsChangeEventArgs(double TheStartWave, int TheNumberOfWaves, double TheMinimumHarmonic,
            double TheMaximumHarmonic) {
            _StartWave = TheStartWave;
            _NumberOfWaves = TheNumberOfWaves;
            _MinimumHarmonic = TheMinimumHarmonic;
            _MaximumHarmonic = TheMaximumHarmonic;
        }

    }
}
