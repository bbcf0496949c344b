// Starts the stand-in PQPro instrument (PQProInstrument) for a manual run:
// mono Instrument.exe [port]; it serves 127.0.0.1:port until Enter is pressed.
using System;

namespace Stubs.Instrument
{
    public static class Program
    {
        public static void Main(string[] TheArguments)
        {
            using (var Instrument = new PQProInstrument(TheArguments.Length > 0 ? int.Parse(TheArguments[0]) : 5000))
            {
                Console.WriteLine("PQPro stand-in on 127.0.0.1:{0}; Enter stops it.", Instrument.Port);
                Console.ReadLine();
            }
        }
    }
}
