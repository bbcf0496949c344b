/*
 * A TextBox for a short file name of one to eight characters. Allowed characters are uppercase
 * letters, digits, characters 128 to 255, space and a fixed set of punctuation. Typed characters
 * are uppercased and filtered, MaxLength is pinned at eight, and Value checks length and
 * characters on both read and write. OnValidating restores the name held at entry when the current
 * text fails. The static FromLFN turns an arbitrary name into one that passes the same check in
 * most cases.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerView2.Controls.TextBoxes
{
    public class SFNTextBox : TextBox
    {
        #region Constants
        public const string Default = "UNTITLED";
        public const int MinimumLength = 1;
        public const int MaximumLength = 8;
        #endregion

        #region Fields
        private string Backup;
        private IContainer components;
        #endregion

        #region Properties
        #region MaxLength
        /// <summary>
        /// The setter ignores every assignment, so the MaximumLength limit set in Initialize stays.
        /// MaxLength only limits typing; assigned text is checked by CheckString instead.
        /// </summary>
        public override int MaxLength
        {
            get
            {
                return (base.MaxLength);
            }
            set
            {
                /* DO NOT CHANGE */
            }
        }
        #endregion

        #region Value
        public string Value
        {
            get
            {
                CheckString(Text);

                return (Text);
            }
            set
            {
                CheckString(value);

                Text = value;
            }
        }
        #endregion
        #endregion

        #region Constructors
        public SFNTextBox()
            : base()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region Methods
        private void Initialize()
        {
            base.MaxLength = MaximumLength;

            // "UNTITLED" is exactly eight characters, so it passes CheckString.
            Value = Default;
        }
        #endregion

        #region Actions
        #region Validation
        protected override void OnEnter(EventArgs e)
        {
            Backup = Value;

            base.OnEnter(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Lowercase letters are not valid SFN characters, so uppercasing first lets "a" be
            // typed as "A".
            e.KeyChar = char.ToUpper(e.KeyChar);

            try
            {
                CheckCharacter(e.KeyChar);
            }
            catch
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Pasting "a.b" fails on both the lowercase letters and the '.', so tabbing away restores
        /// Backup. This method never sets Cancel.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            var Candidate = (string)null;

            try
            {
                Candidate = Value;
            }
            catch
            {
                Candidate = Backup;
            }
            finally
            {
                Value = Candidate;
            }

            base.OnValidating(e);
        }

        private static bool IsValidSFNCharacter(char TheCharacter)
        {
            var Flag = false;

            // Only ASCII uppercase letters qualify; lowercase letters, '.', '/' and similar
            // characters are rejected.
            if ((('A' <= TheCharacter) && (TheCharacter <= 'Z')) ||
                (('0' <= TheCharacter) && (TheCharacter <= '9')) ||
                ((128 <= TheCharacter) && (TheCharacter <= 255)) ||
                (TheCharacter == ' ') ||
                (TheCharacter == '$') ||
                (TheCharacter == '%') ||
                (TheCharacter == '-') ||
                (TheCharacter == '_') ||
                (TheCharacter == '@') ||
                (TheCharacter == '~') ||
                (TheCharacter == '`') ||
                (TheCharacter == '!') ||
                (TheCharacter == '(') ||
                (TheCharacter == ')') ||
                (TheCharacter == '{') ||
                (TheCharacter == '}') ||
                (TheCharacter == '^') ||
                (TheCharacter == '#') ||
                (TheCharacter == '&'))
            {
                Flag = true;
            }

            return (Flag);
        }

        private static bool IsValidSFN(string TheSFN)
        {
            var Result = false;

            if ((MinimumLength <= TheSFN.Length) && (TheSFN.Length <= MaximumLength))
            {
                Result = true;

                foreach (var Character in TheSFN)
                {
                    if (IsValidSFNCharacter(Character) == false)
                    {
                        Result = false;
                    }
                }
            }

            return (Result);
        }

        private static void CheckCharacter(char TheCharacter)
        {
            // Control characters are accepted only here, for keystrokes such as Backspace;
            // IsValidSFN still rejects them inside a name.
            if ((IsValidSFNCharacter(TheCharacter) == false) &&
                (char.IsControl(TheCharacter) == false))
            {
                throw (new ArgumentException("Input value is invalid."));
            }
        }

        private static void CheckString(string TheString)
        {
            // Length is tested separately first, so the exception message tells a wrong length
            // apart from a bad character.
            if ((MinimumLength > TheString.Length) || (TheString.Length > MaximumLength))
            {
                throw (new ArgumentException("Input value contains invalid number of characters."));
            }

            if (IsValidSFN(TheString) == false)
            {
                throw (new ArgumentException("Input value contains invalid characters."));
            }
        }

        public static string FromLFN(string TheLFN)
        {
            // '\0' marks characters to drop. Any '\0' already in the input is skipped by the loop
            // and removed along with the markers.
            const char Space = '\0';
            const string NumericTail = "~1";

            var TheResult = (string)null;
            var Character = '\0';
            var Characters = (char[])null;

            if (TheLFN == null)
            {
                throw (new ArgumentNullException("File name must not be null."));
            }

            if (TheLFN.Length == 0)
            {
                throw (new ArgumentException("File name must not be empty."));
            }

            TheResult = TheLFN.ToUpper();

            // A name that is valid once uppercased is returned unchanged apart from case, so
            // "readme" becomes "README".
            if (IsValidSFN(TheResult) == false)
            {
                Characters = TheLFN.ToUpper().ToCharArray();

                for (int i = 0; i < Characters.Length; i++)
                {
                    Character = Characters[i];

                    if (Character == Space)
                    {
                        continue;
                    }

                    // Whitespace and dots are dropped, and other invalid characters become '_'.
                    // For example, "my file.txt" becomes "MYFILETXT".
                    if ((char.IsWhiteSpace(Character)) || (Character == '.'))
                    {
                        Characters[i] = Space;
                    }
                    else if (IsValidSFNCharacter(Character) == false)
                    {
                        Characters[i] = '_';
                    }
                }

                TheResult = new string(Characters);
                TheResult = TheResult.Replace(Space.ToString(), string.Empty);

                // Names still over eight characters keep their first six and get "~1", so
                // "MYFILETXT" becomes "MYFILE~1". Names made only of dots and whitespace come out
                // empty.
                if (TheResult.Length > MaximumLength)
                {
                    TheResult = TheResult.Substring(0, MaximumLength - NumericTail.Length) + NumericTail;
                }
            }

            return (TheResult);
        }
        #endregion

        #region Containers
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
        #endregion
    }
}
