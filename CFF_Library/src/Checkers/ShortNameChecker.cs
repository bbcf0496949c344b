/*
 * Checks whether a file name fits the 8.3 short-name form. Split on the dot, it needs a base of
 * one to eight allowed characters and, optionally, an extension of at most three. The section
 * creators call Check on the file name of each path before opening it.
 */
namespace CFF_Library.Checkers
{
    public static class ShortNameChecker
    {
        public const char Delimiter = '.';

        /// <summary>
        /// Accepts only upper-case A–Z, digits, space, code points 0x80–0xFF and the listed
        /// symbols. Lower-case letters are rejected, so "data.cfg" fails.
        /// </summary>
        private static bool Verify(char C)
        {
            if ('A' <= C && C <= 'Z') { }
            else if ('0' <= C && C <= '9') { }
            else if ((0x80 <= C) && (C <= 0xFF)) { }
            else if (C == ' ') { }
            else if (C == '$') { }
            else if (C == '%') { }
            else if (C == '-') { }
            else if (C == '_') { }
            else if (C == '@') { }
            else if (C == '~') { }
            else if (C == '`') { }
            else if (C == '!') { }
            else if (C == '(') { }
            else if (C == ')') { }
            else if (C == '{') { }
            else if (C == '}') { }
            else if (C == '^') { }
            else if (C == '#') { }
            else if (C == '&') { }
            else { return false; }

            return true;
        }

        private static bool Verify(string S)
        {
            bool B = true;

            foreach (char C in S)
            {
                if (!ShortNameChecker.Verify(C))
                {
                    B = false;
                }
            }

            return B;
        }

        public static bool Check(string FileName)
        {
            string[] Parts = FileName.Split(ShortNameChecker.Delimiter);

            bool B = false;

            if ((1 <= Parts.Length) && (Parts.Length <= 2))
            {
                string B1 = Parts[0];
                string B2 = null;

                if (Parts.Length > 1)
                {
                    B2 = Parts[1];
                }

                bool B3 = (0 < B1.Length) && (B1.Length <= 8) && (ShortNameChecker.Verify(B1));
                // A trailing dot gives an empty extension, which passes, so "DATA." is accepted.
                // "A.B.C" splits into three parts and is rejected by the part-count check.
                bool B4 = (B2 == null) || ((0 <= B2.Length) && (B2.Length <= 3) && (ShortNameChecker.Verify(B2)));

                B = (B3 && B4);
            }
            
            return B;
        }
    }
}
