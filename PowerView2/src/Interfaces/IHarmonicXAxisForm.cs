/*
 * Contract for a form that takes harmonic and wave ranges through SetInitial and SetWaves, shows
 * itself through ShowForm with a DialogResult, and hands back the chosen start wave, wave count
 * and harmonic limits through getters.
 */
namespace PowerView2.Interfaces
{
    public interface IHarmonicXAxisForm
    {
        void SetInitial(double begin, double finish, bool harm, double waves, bool continuous,
            int startRecord, int numRecords, int samples, double frequency, bool numWaveMustBeMultiple, PowerView2.EventRecords.EventRecord eventRecord);

        void HideStartWave();

        void SetWaves(double begin, int numWaves, bool wantInterharmonics);

        double GetStartWave();

        int GetNumWave();

        bool Interharmonics();

        double GetStartHarm();

        double GetEndHarm();

        System.Windows.Forms.DialogResult ShowForm();

    }
}
