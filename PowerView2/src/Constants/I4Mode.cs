/*
 * A closed set of four shared mode instances, each holding a display name and a short identifier,
 * that are compared by reference throughout. Serialisation writes only the name and reads it back
 * through the nested Reference class, which looks the name up in Modes. That lookup returns the
 * same static instance rather than a copy. FormatLabel and UnformatLabel add and strip a bracketed
 * identifier on labels containing "4". The combo box helpers map between Default and Measured in
 * both directions. IsComboBoxEnabled decides from file facts and an optional quantity whether the
 * mode can be chosen.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using PowerView2.Extensions;
using PowerView2.Files.FileHelpers;

#endregion

namespace PowerView2.Constants
{
    /* ==================================================== */

    [Serializable]
    public class I4Mode : ISerializable
    {
        /// <summary>
        /// These names are what FindMode matches and what serialisation stores, so changing one
        /// makes previously stored values of that mode read back as null.
        /// </summary>
        public const String DefaultName = "Default";
        public const String MeasuredName = "Measured";
        public const String MeasuredInvertedName = "Measured (Inverted)";
        public const String CalculatedName = "Calculated";

        /// <summary>
        /// Default has no identifier of its own; GetIdentifier gives it Measured's.
        /// </summary>
        public static readonly I4Mode Default = new I4Mode(DefaultName, null);
        /// <summary>
        /// The identifiers only appear as label suffixes, for example "m" becomes " [m]".
        /// </summary>
        public static readonly I4Mode Measured = new I4Mode(MeasuredName, "m");
        public static readonly I4Mode MeasuredInverted = new I4Mode(MeasuredInvertedName, "mi");
        public static readonly I4Mode Calculated = new I4Mode(CalculatedName, "c");

        /// <summary>
        /// Labels containing the digit 4 are treated as fourth-channel labels and get the suffix.
        /// Any label with a "4" anywhere matches.
        /// </summary>
        private static readonly Int32 Number = 4;

        /// <summary>
        /// The leading space belongs to the suffix, so UnformatLabel removes it together with the
        /// brackets.
        /// </summary>
        private static readonly String Format = " [{0}]";

        /// <summary>
        /// Static initialisers run in textual order, so this array must stay below the four
        /// instances or it would hold nulls. Any mode left out of it can never be found by FindMode
        /// or deserialised.
        /// </summary>
        private static readonly I4Mode[] Modes = { Default, Measured, MeasuredInverted, Calculated };

        /* ================================================ */

        private readonly String _Name;
        public String Name
        {
            get
            {
                return _Name;
            }
        }

        private readonly String _Identifier;

        /* ================================================ */

        private const String NameName = "Name";

        /// <summary>
        /// The constructor is private, so the four statics are the only instances, which is what
        /// lets == and != work as identity checks here and in callers.
        /// </summary>
        private I4Mode(String TheName, String TheIdentifier)
        {
            _Name = TheName;
            _Identifier = TheIdentifier;
        }

        /* ================================================ */

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the name is written, and it reads back through Reference, so deserialising
            // gives back the shared static instance and reference comparisons keep working.
            info.SetType(typeof(Reference));

            // NameName is the key for both writing and reading, so the Reference constructor finds
            // the same entry.
            info.AddValue(NameName, Name);
        }

        [Serializable]
        private class Reference : IObjectReference, ISerializable
        {
            private String Name;

            /// <summary>
            /// The serialiser calls this constructor when reading the stream that GetObjectData
            /// redirected to this type.
            /// </summary>
            protected Reference(SerializationInfo info, StreamingContext context)
            {
                Name = info.GetString(NameName);
            }

            public Object GetRealObject(StreamingContext context)
            {
                // An unknown name gives null.
                return I4Mode.FindMode(Name);
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // A Reference is only ever read and then replaced by the real instance, so writing
                // one is refused.
                throw new NotSupportedException();
            }
        }

        /* ================================================ */

        public String GetIdentifier()
        {
            String ExpectedIdentifier = Measured._Identifier;

            // Default and Measured therefore give the same identifier and the same " [m]" suffix.
            if (this != I4Mode.Default)
            {
                ExpectedIdentifier = _Identifier;
            }

            return ExpectedIdentifier;
        }

        /* ================================================ */

        public String FormatLabel(String TheLabel)
        {
            // Throws on a null label. FormatLabel and UnformatLabel must use the same suffix; for
            // example, "I4" with Calculated becomes "I4 [c]".
            String TheExpectedLabel = TheLabel;

            if (TheExpectedLabel.Contains(Number.ToString()))
            {
                TheExpectedLabel += String.Format(Format, GetIdentifier());
            }

            return TheExpectedLabel;
        }

        public String UnformatLabel(String TheLabel)
        {
            String TheExpectedLabel = TheLabel;

            if (TheExpectedLabel.Contains(Number.ToString()))
            {
                // The text to remove is built exactly as FormatLabel builds it, so Default and
                // Measured both strip " [m]".
                TheExpectedLabel = TheExpectedLabel.ReplaceFirst(String.Format(Format, GetIdentifier()), String.Empty);
            }

            return TheExpectedLabel;
        }

        /* ================================================ */

        public override String ToString()
        {
            // A ComboBox with no DisplayMember shows this, so the items appear under their display
            // names.
            return Name;
        }

        #region Static Functions

        /// <summary>
        /// Default is never listed. Other tab types get an empty array.
        /// </summary>
        public static I4Mode[] GetModes(TabType TheTabType)
        {
            /* ============================================ */

            List<I4Mode> Modes = new List<I4Mode>();

            // Only TREND and WAVEFORM get any modes, and only WAVEFORM offers MeasuredInverted.
            switch (TheTabType)
            {
                case TabType.TREND:

                    Modes.Add(I4Mode.Measured);
                    Modes.Add(I4Mode.Calculated);

                    break;

                case TabType.WAVEFORM:

                    Modes.Add(I4Mode.Measured);
                    Modes.Add(I4Mode.MeasuredInverted);
                    Modes.Add(I4Mode.Calculated);

                    break;
            }

            return Modes.ToArray();

            /* ============================================ */
        }

        /* ---------------------------------------------- */

        public static I4Mode GetComboBoxMode(ComboBox TheComboBox)
        {
            /* ============================================ */

            I4Mode Mode = (I4Mode)TheComboBox.SelectedItem;
            // A null selection and Measured both read back as Default, so this never returns
            // Measured. SetComboBoxMode does the reverse and shows Default as Measured.
            I4Mode ExpectedMode = I4Mode.Default;

            if (Mode != null)
            {
                if (Mode != Measured)
                {
                    ExpectedMode = Mode;
                }
            }

            return ExpectedMode;

            /* ============================================ */
        }

        /* ---------------------------------------------- */

        public static void SetComboBoxMode(ComboBox TheComboBox, I4Mode TheMode)
        {
            /* ============================================ */

            TheComboBox.SelectedItem = Measured;

            // Measured is selected first, so a null or Default mode still leaves Measured showing.
            if (TheMode != null && TheMode != Default)
            {
                TheComboBox.SelectedItem = TheMode;
            }

            /* ============================================ */
        }

        /* ---------------------------------------------- */

        public static I4Mode FindMode(String TheName)
        {
            /* ============================================ */

            return Array.Find<I4Mode>(I4Mode.Modes,
                Type => Type.Name == TheName);

            /* ============================================ */
        }

        /* ---------------------------------------------- */

        public static Boolean IsComboBoxEnabled(Boolean HasWaveforms, Int32 TheIAmount, Boolean NonExistentI4, QuantityUUID TheCode = null)
        {
            /* ============================================ */

            Boolean Logical = (HasWaveforms && TheIAmount == 4 && !NonExistentI4);

            /* ============================================ */

            Boolean IsWaveform = false;
            Boolean IsDC = false;

            // When no code is given, these flags are not consulted and only Logical decides. For
            // example, a file with waveforms, four current channels and an existing I4 gives true.
            // The same file with three channels gives false.
            Boolean ExpectedQuantity = false;

            /* ============================================ */

            if (TheCode != null)
            {
                // An unset tab type, the enum default, counts as a waveform quantity.
                IsWaveform = (TheCode.TabType == default(TabType) || TheCode.TabType == TabType.WAVEFORM);
                // In spite of its name, IsDC is true when the qualifier is not DC.
                IsDC = !(TheCode.Qualifier == QUALIFIER.DC);

                /* ------------------------------------------ */

                QUANTITY Quantity = TheCode.Quantity;
                // Unbalance sequence quantities are excluded even when their quantity is CURRENT.
                ExpectedQuantity = !(UnbalanceHelper.IsUnbalanceSequence(TheCode)) &&
                                     (Quantity == QUANTITY.CURRENT || Quantity == QUANTITY.TIF || Quantity == QUANTITY.IT || Quantity == QUANTITY.TDD || Quantity == QUANTITY.INSTPOWER_CH4);
            }

            /* ============================================ */

            return (Logical && (TheCode == null || (IsWaveform && IsDC && ExpectedQuantity)));

            /* ============================================ */
        }

        /* ---------------------------------------------- */

        public static Boolean IsComboBoxEnabled(FileBase TheFile, QuantityUUID TheCode = null)
        {
            /* ============================================ */

            Boolean HasWaveforms = TheFile.HasWaveData();
            // TheFile must be non-null. This overload only gathers these three facts and defers
            // every decision to the other overload.
            Int32 IAmount = TheFile.GetNumIChan();
            Boolean NonExistentI4 = TheFile.HasNonExistentI4();

            return IsComboBoxEnabled(HasWaveforms, IAmount, NonExistentI4, TheCode);

            /* ============================================ */
        }

        #endregion
    }

    /* ==================================================== */
}
