// Starts the stand-in PQPro instrument (PQProInstrument) for a manual run:
// mono Instrument.exe [port]; it serves 127.0.0.1:port until Enter is pressed. With
// "mono Instrument.exe dial port" it connects to the program listening on 127.0.0.1:port instead.
// mono Instrument.exe epsd [port] starts the stand-in EPsd (EPsdInstrument) the same way.
using System;

namespace Stubs.Instrument
{
    public static class Program
    {
        public static void Main(string[] TheArguments)
        {
            if (TheArguments.Length > 0 && TheArguments[0] == "epsd")
            {
                using (var Instrument = new EPsdInstrument(TheArguments.Length > 1 ? int.Parse(TheArguments[1]) : 5001))
                {
                    Console.WriteLine("EPsd stand-in on 127.0.0.1:{0}; Enter stops it.", Instrument.Port);
                    Console.ReadLine();
                }
                return;
            }
            bool Dial = TheArguments.Length > 1 && TheArguments[0] == "dial";
            using (var Instrument = new PQProInstrument(TheArguments.Length > 0 ? int.Parse(TheArguments[TheArguments.Length - 1]) : 5000, TheDial: Dial))
            {
                Console.WriteLine("PQPro stand-in {0} 127.0.0.1:{1}; Enter stops it.", Dial ? "dialling" : "on", Instrument.Port);
                Console.ReadLine();
            }
        }
    }
}
