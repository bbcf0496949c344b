// Starts the stand-in PQPro instrument (PQProInstrument) for a manual run:
// mono Instrument.exe [port]; it serves 127.0.0.1:port until Enter is pressed. With
// "mono Instrument.exe dial port" it connects to the program listening on 127.0.0.1:port instead.
using System;

namespace Stubs.Instrument
{
    public static class Program
    {
        public static void Main(string[] TheArguments)
        {
            bool Dial = TheArguments.Length > 1 && TheArguments[0] == "dial";
            using (var Instrument = new PQProInstrument(TheArguments.Length > 0 ? int.Parse(TheArguments[TheArguments.Length - 1]) : 5000, TheDial: Dial))
            {
                Console.WriteLine("PQPro stand-in {0} 127.0.0.1:{1}; Enter stops it.", Dial ? "dialling" : "on", Instrument.Port);
                Console.ReadLine();
            }
        }
    }
}
