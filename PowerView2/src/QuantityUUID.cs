/*
 * Identifies a measured quantity by four enum fields (view, quantity, qualifier and second
 * qualifier), plus a display text and an untyped extra value. Instances come from the overloaded
 * constructors, from a case-sensitive parse of fixed code strings, or from FromShortForm, which
 * pairs a short-form enum with localized text. GetCodeShortForm maps a code's quantity and
 * qualifier back to a short form. Equals and GetHashCode use only the four enum fields, so codes
 * built by different paths match when those fields agree, even if their Text differs. The string,
 * short-form and field mappings are not all inverse, so some round trips throw or change a code's
 * identity.
 */
using System;
using PowerView2.Helpers;

namespace PowerView2
{
    /// <summary>
    /// Instances are serializable, so renaming or retyping these public fields affects data
    /// persisted with this type.
    /// </summary>
    [Serializable()]
    /// <summary>
    /// Unique mapping of code on ProCapture
    /// </summary>
    public class QuantityUUID
    {
        /// <summary>
        /// Selects the view the code belongs to. The string constructor sets TREND or IEC_61000,
        /// while constructors without a view argument leave it NONE, which keeps their codes
        /// unequal to any parsed code.
        /// </summary>
        public TabType TabType;
        /// <summary>
        /// Refines Quantity, for example AC, DC, DEMAND or COST on the same VOLTAGE or WATTS
        /// quantity. GetCodeShortForm and IsSupported both branch on it, and it is one of the four
        /// fields used by Equals and GetHashCode.
        /// </summary>
        public QUALIFIER Qualifier;
        /// <summary>
        /// Main measured quantity; GetCodeShortForm switches on it once the DEMAND and COST check
        /// has passed.
        /// </summary>
        public QUANTITY Quantity;
        /// <summary>
        /// Usually NONE. The string parse sets CH4 for channel-4 codes and MAGNITUDE for the two
        /// RMS harmonic codes. It takes part in equality, but GetCodeShortForm never reads it.
        /// </summary>
        public SECOND_QUALIFIER SecondQualifier;
        /// <summary>
        /// Display text returned by ToString. It is empty after Init, is null when a null text is
        /// passed in, and never affects equality or hashing.
        /// </summary>
        public string Text;
        /// <summary>
        /// This field is not part of equality and is not copied by the copy constructor.
        /// </summary>
        public object Additional;
        /// <summary>
        /// Leaves Qualifier and SecondQualifier NONE and Text empty. For example, (TREND,
        /// FREQUENCY) yields the same four fields as the parsed "FRQ" code, so the two are Equal
        /// even though only the parsed one carries text.
        /// </summary>
        public QuantityUUID(TabType type, QUANTITY quant)
        {
            Init();
            this.TabType = type;
            this.Quantity = quant;
        }
        /// <summary>
        /// This constructor does not call Init, so every field it does not set comes from the
        /// arguments. Text is set to empty explicitly and Additional stays null.
        /// </summary>
        public QuantityUUID(TabType type, QUANTITY quant, QUALIFIER qual, SECOND_QUALIFIER qual2)
        {
            this.TabType = type;
            this.Qualifier = qual;
            this.Quantity = quant;
            this.SecondQualifier = qual2;
            this.Text = "";
        }
        /// <summary>
        /// Same fields as the two-argument form, but the caller's text is stored exactly as given;
        /// a null text makes ToString return null.
        /// </summary>
        public QuantityUUID(TabType type, QUANTITY quant, string text)
        {
            Init();
            this.TabType = type;
            this.Quantity = quant;
            this.Text = text;
        }
        /// <summary>
        /// SecondQualifier stays NONE from Init, so this overload cannot build channel-4 or
        /// magnitude codes. FromShortForm uses it for most of the short forms that are not channel
        /// 4.
        /// </summary>
        public QuantityUUID(TabType type, QUANTITY quant, QUALIFIER qual, string text)
        {
            Init();
            this.TabType = type;
            this.Qualifier = qual;
            this.Quantity = quant;
            this.Text = text;
        }
        /// <summary>
        /// This constructor also skips Init and assigns all four identity fields and Text directly,
        /// so a null text stays null here.
        /// </summary>
        public QuantityUUID(TabType type, QUANTITY quant, QUALIFIER qual, SECOND_QUALIFIER qual2, string text)
        {
            this.TabType = type;
            this.Qualifier = qual;
            this.Quantity = quant;
            this.SecondQualifier = qual2;
            this.Text = text;
        }
        /// <summary>
        /// TabType stays NONE. A code built from a quantity alone is never Equal to a parsed string
        /// code, because every matched string case sets TREND or IEC_61000.
        /// </summary>
        public QuantityUUID(QUANTITY quant)
        {
            Init();
            this.Quantity = quant;
        }
        /// <summary>
        /// Only the view is set. Quantity and both qualifiers stay NONE, and Text is empty.
        /// </summary>
        public QuantityUUID(TabType tab)
        {
            Init();
            TabType = tab;
        }
        /// <summary>
        /// TabType stays NONE. So new QuantityUUID(VOLTAGE, AC) has the same quantity and qualifier
        /// as the parsed "VAC", but it is not Equal to it, because its view is NONE rather than
        /// TREND.
        /// </summary>
        public QuantityUUID(QUANTITY quant, QUALIFIER qual)
        {
            Init();
            this.Qualifier = qual;
            this.Quantity = quant;
        }
        /// <summary>
        /// Sets the three measurement fields and leaves TabType NONE and Text empty.
        /// </summary>
        public QuantityUUID(QUANTITY quant, QUALIFIER qual, SECOND_QUALIFIER secondQual)
        {
            Init();
            this.Quantity = quant;
            this.Qualifier = qual;
            this.SecondQualifier = secondQual;
        }
        /// <summary>
        /// Resets the four identity fields to NONE and Text to empty. Constructors call it first so
        /// that the fields they set afterwards override these defaults.
        /// </summary>
        private void Init()
        {
            this.Quantity = QUANTITY.NONE;
            this.Qualifier = QUALIFIER.NONE;
            this.SecondQualifier = SECOND_QUALIFIER.NONE;
            this.TabType = TabType.NONE;
            this.Text = "";
        }

        /// <summary>
        /// Quantity and both qualifiers stay NONE, so two such codes on the same view are Equal
        /// whatever text they carry.
        /// </summary>
        public QuantityUUID(TabType tabType, string selectedText)
        {
            Init();
            this.TabType = tabType;
            this.Text = selectedText;
        }

        /// <summary>
        /// Parses a fixed code string, and the match is case-sensitive. An unknown string keeps the
        /// Init defaults: view, quantity and qualifiers stay NONE and Text holds the input. A null
        /// string also matches no case and leaves these defaults.
        /// </summary>
        public QuantityUUID(string text)
        {
            // Init must run before Text is assigned, because Init clears Text to empty. With the
            // two steps swapped, every parsed code would lose its input string.
            Init();
            Text = text;
            // The switch reads the field that was just assigned, so the stored Text and the
            // matched case always come from the same string.
            switch (Text)
            {
                // Example: "VAC" gives TabType TREND, Quantity VOLTAGE, Qualifier AC, and
                // SecondQualifier NONE from Init. GetCodeShortForm maps it back to VAC, while
                // IsSupported(1) rejects it, because AC is not in that method's accepted qualifier
                // list.
                case "VAC":
                    Quantity = QUANTITY.VOLTAGE;
                    Qualifier = QUALIFIER.AC;
                    TabType = TabType.TREND;
                    break;
                // "VDC" differs from "VAC" only in its Qualifier, and IsSupported(1) returns false
                // for it through the DC test.
                case "VDC":
                    Quantity = QUANTITY.VOLTAGE;
                    Qualifier = QUALIFIER.DC;
                    TabType = TabType.TREND;
                    break;
                case "IAC":
                    Quantity = QUANTITY.CURRENT;
                    Qualifier = QUALIFIER.AC;
                    TabType = TabType.TREND;
                    break;
                case "IDC":
                    Quantity = QUANTITY.CURRENT;
                    Qualifier = QUALIFIER.DC;
                    TabType = TabType.TREND;
                    break;
                // The line-to-line voltage code keeps Qualifier NONE, and GetCodeShortForm maps
                // LL_VOLTAGE to VLL whatever the qualifier.
                case "VLL":
                    Quantity = QUANTITY.LL_VOLTAGE;
                    TabType = TabType.TREND;
                    break;
                // The THD codes carry both a dedicated quantity and the THD qualifier, but
                // GetCodeShortForm looks only at the quantity.
                case "THDV":
                    Quantity = QUANTITY.THDV;
                    Qualifier = QUALIFIER.THD;
                    TabType = TabType.TREND;
                    break;
                case "THDI":
                    Quantity = QUANTITY.THDI;
                    Qualifier = QUALIFIER.THD;
                    TabType = TabType.TREND;
                    break;
                // "FRQ" keeps Qualifier NONE, so it is Equal to a code built from (TREND,
                // FREQUENCY).
                case "FRQ":
                    Quantity = QUANTITY.FREQUENCY;
                    TabType = TabType.TREND;
                    break;
                // "TDD" carries the POWER qualifier, so it matches FromShortForm(TDD) on the TREND
                // view.
                case "TDD":
                    Quantity = QUANTITY.TDD;
                    Qualifier = QUALIFIER.POWER;
                    TabType = TabType.TREND;
                    break;
                // "IT" and "TIF" set no qualifier. IT maps back to the It short form, spelled with
                // a lowercase t.
                case "IT":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.IT;
                    break;
                case "TIF":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.TIF;
                    break;
                // "WATT" and "WATTDC" share Quantity WATTS and differ only in Qualifier, POWER
                // versus DC. Both map to Ch in GetCodeShortForm, but only WATT passes
                // IsSupported(1).
                case "WATT":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.WATTS;
                    Qualifier = QUALIFIER.POWER;
                    break;
                case "WATTDC":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.WATTS;
                    Qualifier = QUALIFIER.DC;
                    break;
                case "VA":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VA;
                    Qualifier = QUALIFIER.POWER;
                    break;
                case "VAR":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VAR;
                    Qualifier = QUALIFIER.POWER;
                    break;
                // Channel-4 codes use both a distinct quantity and SecondQualifier CH4. Both
                // fields must stay set, because Equals compares them.
                case "WATT4":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.WATTS_CH4;
                    Qualifier = QUALIFIER.POWER;
                    SecondQualifier = SECOND_QUALIFIER.CH4;
                    break;
                case "VA4":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VA_CH4;
                    Qualifier = QUALIFIER.POWER;
                    SecondQualifier = SECOND_QUALIFIER.CH4;
                    break;
                case "VAR4":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VAR_CH4;
                    Qualifier = QUALIFIER.POWER;
                    SecondQualifier = SECOND_QUALIFIER.CH4;
                    break;
                // "PF" leaves Qualifier NONE. "PF4" also leaves it NONE while setting CH4, unlike
                // WATT4, VA4 and VAR4, which all set POWER.
                case "PF":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.POWER_FACTOR;
                    break;
                case "PF4":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.PF_CH4;
                    SecondQualifier = SECOND_QUALIFIER.CH4;
                    break;
                // Each unbalance code pairs a dedicated quantity with UNBAL, which IsSupported(1)
                // accepts.
                case "VUB":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.UNBAL_V;
                    Qualifier = QUALIFIER.UNBAL;
                    break;
                // The sequence-component codes each use their own quantity with the HARMONICS
                // qualifier, and GetCodeShortForm maps each one back to its own short form.
                case "VZERO":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VZERO;
                    Qualifier = QUALIFIER.HARMONICS;
                    break;
                case "VPOSITIVE":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VPOSITIVE;
                    Qualifier = QUALIFIER.HARMONICS;
                    break;
                case "VNEGATIVE":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VNEGATIVE;
                    Qualifier = QUALIFIER.HARMONICS;
                    break;
                case "IUB":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.UNBAL_I;
                    Qualifier = QUALIFIER.UNBAL;
                    break;
                case "IZERO":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.IZERO;
                    Qualifier = QUALIFIER.HARMONICS;
                    break;
                case "IPOSITIVE":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.IPOSITIVE;
                    Qualifier = QUALIFIER.HARMONICS;
                    break;
                case "INEGATIVE":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.INEGATIVE;
                    Qualifier = QUALIFIER.HARMONICS;
                    break;
                // Demand and cost codes reuse the base quantity and differ only in Qualifier.
                // Equality therefore separates "WATT", "WATTD" and "WATTC".
                case "WATTD":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.WATTS;
                    Qualifier = QUALIFIER.DEMAND;
                    break;
                case "VAD":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VA;
                    Qualifier = QUALIFIER.DEMAND;
                    break;
                case "VD":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VOLTAGE;
                    Qualifier = QUALIFIER.DEMAND;
                    break;
                // "ID" builds CURRENT with DEMAND. FromShortForm(ID) builds the same fields, so on
                // the TREND view the two are Equal and differ only in Text.
                case "ID":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.CURRENT;
                    Qualifier = QUALIFIER.DEMAND;
                    break;
                // "WATTC" is the only cost code the parse accepts, and IsSupported(1) accepts the
                // COST qualifier.
                case "WATTC":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.WATTS;
                    Qualifier = QUALIFIER.COST;
                    break;
                // Only these two string codes set SecondQualifier to MAGNITUDE.
                case "VHRMS":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VOLTAGE;
                    Qualifier = QUALIFIER.HARMONICS;
                    SecondQualifier = SECOND_QUALIFIER.MAGNITUDE;
                    break;
                case "IHRMS":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.CURRENT;
                    Qualifier = QUALIFIER.HARMONICS;
                    SecondQualifier = SECOND_QUALIFIER.MAGNITUDE;
                    break;
                // "PST" and "PLT" keep Qualifier NONE. The PST_INST quantity has no string code
                // and is reached only through FromShortForm(PSTi) or the quantity-taking
                // constructors.
                case "PST":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.PST;
                    break;
                case "PLT":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.PLT;
                    break;
                // The vector-angle codes keep Qualifier NONE, which matches FromShortForm(VANG)
                // and FromShortForm(IANG), since those pass NONE explicitly.
                case "VANG":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VOLTAGE_VECTOR_ANGLE;
                    break;
                case "IANG":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.CURRENT_VECTOR_ANGLE;
                    break;
                // The energy codes use the ENERGY qualifier. IsSupported(1) rejects them because
                // ENERGY is not in its list, and GetCodeShortForm throws for them because their
                // quantities have no case there.
                case "WATTHOUR":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.WATTHOUR;
                    Qualifier = QUALIFIER.ENERGY;
                    break;
                case "WATTHOUR4":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.WATTHOUR_CH4;
                    Qualifier = QUALIFIER.ENERGY;
                    SecondQualifier = SECOND_QUALIFIER.CH4;
                    break;
                case "VAHOUR":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VAHOUR;
                    Qualifier = QUALIFIER.ENERGY;
                    break;
                case "VAHOUR4":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VAHOUR_CH4;
                    Qualifier = QUALIFIER.ENERGY;
                    SecondQualifier = SECOND_QUALIFIER.CH4;
                    break;
                case "VARHOUR":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VARHOUR;
                    Qualifier = QUALIFIER.ENERGY;
                    break;
                case "VARHOUR4":
                    TabType = TabType.TREND;
                    Quantity = QUANTITY.VARHOUR_CH4;
                    Qualifier = QUALIFIER.ENERGY;
                    SecondQualifier = SECOND_QUALIFIER.CH4;
                    break;
                // Every IEC code forces TabType IEC_61000, whatever view the caller has in mind.
                // Setting Qualifier to NONE repeats the Init value, so IsSupported(1) accepts
                // these codes through the NONE qualifier.
                case "PFREQ":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.POWER_FREQUENCY;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_MAG":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_MAGNITUDE;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_VUNBAL":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_VUNBALANCE;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_FLICKER":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_FLICKER;
                    Qualifier = QUALIFIER.NONE;
                    break;
                // Each IEC quantity accepts both a short and a long spelling. "IEC Flags" with a
                // space is also accepted for the flags view.
                case "IEC_RVC":
                case "IEC_RAPIDVCHANGE":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_RAPIDVCHANGE;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_THDV":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_THDV;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_THDI":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_THDI;
                    Qualifier = QUALIFIER.NONE;
                    break;
                // Stacked case labels share one body, so "IEC_HARM" and "IEC_HARMONICS" produce
                // identical fields and differ only in Text.
                case "IEC_HARM":
                case "IEC_HARMONICS":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_HARMONICS;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_IHARM":
                case "IEC_INTERHARMONICS":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_INTERHARMONICS;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_MSV":
                case "IEC_MAINSSIGNALLING":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_MAINSSIGNALLING;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_CURR_MAG":
                case "IEC_CURRENT_MAGNITUDE":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_CURRENT_MAGNITUDE;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_CURR_HARM":
                case "IEC_CURRENT_HARMONICS":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_CURRENT_HARMONICS;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_CURR_IHARM":
                case "IEC_CURRENT_INTERHARMONICS":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_CURRENT_INTERHARMONICS;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_IUNBAL":
                case "IEC_IUNBALANCE":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_IUNBALANCE;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_FLK_PINST":
                case "IEC_FLICKER_PINST":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_FLICKER_PINST;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_FLK_PST":
                case "IEC_FLICKER_PST":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_FLICKER_PST;
                    Qualifier = QUALIFIER.NONE;
                    break;
                case "IEC_FLK_PLT":
                case "IEC_FLICKER_PLT":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_FLICKER_PLT;
                    Qualifier = QUALIFIER.NONE;
                    break;
                // Both spellings give IEC_FLAGS. Because matching is case-sensitive, "IEC FLAGS"
                // in capitals matches neither and keeps the Init defaults.
                case "IEC_FLAGS":
                case "IEC Flags":
                    TabType = TabType.IEC_61000;
                    Quantity = QUANTITY.IEC_FLAGS;
                    Qualifier = QUALIFIER.NONE;
                    break;
            }
        }
        /// <summary>
        /// Copies the identity fields and Text but not Additional, so the copy's Additional is
        /// null. A null code throws NullReferenceException.
        /// </summary>
        public QuantityUUID(QuantityUUID code)
        {
            // The copy is Equal to its source and has the same hash code, and its Text refers to
            // the same string.
            this.TabType = code.TabType;
            this.Qualifier = code.Qualifier;
            this.Quantity = code.Quantity;
            this.SecondQualifier = code.SecondQualifier;
            this.Text = code.Text;
        }

        /// <summary>
        /// 0-PQDIF, 1-CSV
        /// </summary>
        public bool IsSupported(int logger)
        {
            // Any logger value other than 0 or 1 falls out of the switch and returns false.
            switch(logger)
            {
                // Logger 0 accepts every code, including one whose fields are all NONE.
                case 0:
                    return true;
                case 1:
                    // The DC check must stay ahead of the qualifier list below. Reordering it
                    // would still reject DC, since DC is not in that list, but the quantity tests
                    // would then accept DC line-to-line voltage or frequency.
                    if (this.Qualifier == QUALIFIER.DC)
                        return false;
                    else if (this.Qualifier == QUALIFIER.DEMAND || this.Qualifier == QUALIFIER.COST || this.Qualifier == QUALIFIER.NONE || this.Qualifier == QUALIFIER.POWER || this.Qualifier == QUALIFIER.THD || this.Qualifier == QUALIFIER.UNBAL || this.Qualifier == QUALIFIER.HARMONICS ||
                        this.Quantity == QUANTITY.LL_VOLTAGE || this.Quantity == QUANTITY.FREQUENCY)
                        return true;
                    // A code that fails both tests under logger 1, such as VOLTAGE with AC, ENERGY
                    // or TRANSIENT, leaves the switch here and returns false.
                    break;
            }
            return false;
        }
        /// <summary>
        /// Builds a code for the given view with the localized short-form text. Short forms that
        /// share an identity, such as IH and IHRMS or VH and VHRMS, produce equal codes and differ
        /// only in Text.
        /// </summary>
        public static QuantityUUID FromShortForm(TabType tabType, CODE_SHORT_FORM shortForm)
        {
            // Every returned code takes its Text from LocalizationHelper.GetShortFormString, so
            // Text can change with that helper's output while equality does not. The view always
            // comes from the argument, so one short form on two different views gives codes that
            // are not Equal.
            switch (shortForm)
            {
                case CODE_SHORT_FORM.I:
                    return new QuantityUUID(tabType, QUANTITY.CURRENT, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.FRQ:
                    return new QuantityUUID(tabType, QUANTITY.FREQUENCY, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IAC:
                    return new QuantityUUID(tabType, QUANTITY.CURRENT, QUALIFIER.AC, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.ID:
                    return new QuantityUUID(tabType, QUANTITY.CURRENT, QUALIFIER.DEMAND, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IDC:
                    return new QuantityUUID(tabType, QUANTITY.CURRENT, QUALIFIER.DC, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IH:
                // The harmonic forms here leave SecondQualifier at NONE. The string constructor
                // sets MAGNITUDE for "VHRMS" and "IHRMS", so the two paths give codes that are not
                // Equal.
                case CODE_SHORT_FORM.IHRMS:
                    return new QuantityUUID(tabType, QUANTITY.CURRENT, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.It:
                    return new QuantityUUID(tabType, QUANTITY.IT, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IUB:
                    return new QuantityUUID(tabType, QUANTITY.UNBAL_I, QUALIFIER.UNBAL, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IZERO:
                    return new QuantityUUID(tabType, QUANTITY.IZERO, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IPOSITIVE:
                    return new QuantityUUID(tabType, QUANTITY.IPOSITIVE, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.INEGATIVE:
                    return new QuantityUUID(tabType, QUANTITY.INEGATIVE, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                // PF is given the AC qualifier here, while the "PF" string code leaves the
                // qualifier at NONE, so the two paths do not produce equal codes.
                case CODE_SHORT_FORM.PF:
                    return new QuantityUUID(tabType, QUANTITY.POWER_FACTOR, QUALIFIER.AC, LocalizationHelper.GetShortFormString(shortForm));
                // PF4 pairs the AC qualifier with CH4. A parsed "PF4" has Qualifier NONE, so the
                // two are not Equal even on the TREND view.
                case CODE_SHORT_FORM.PF4:
                    return new QuantityUUID(tabType, QUANTITY.PF_CH4, QUALIFIER.AC, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.PLT:
                    return new QuantityUUID(tabType, QUANTITY.PLT, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.PST:
                    return new QuantityUUID(tabType, QUANTITY.PST, LocalizationHelper.GetShortFormString(shortForm));
                // PSTi builds PST_INST, which GetCodeShortForm maps back to PSTi; no string code
                // parses to this quantity.
                case CODE_SHORT_FORM.PSTi:
                    return new QuantityUUID(tabType, QUANTITY.PST_INST, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.TDD:
                    return new QuantityUUID(tabType, QUANTITY.TDD, QUALIFIER.POWER, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.THDI:
                    return new QuantityUUID(tabType, QUANTITY.THDI, QUALIFIER.THD, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.THDV:
                    return new QuantityUUID(tabType, QUANTITY.THDV, QUALIFIER.THD, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.TIF:
                    return new QuantityUUID(tabType, QUANTITY.TIF, LocalizationHelper.GetShortFormString(shortForm));
                // V gives VOLTAGE with Qualifier NONE. Passing the result to GetCodeShortForm
                // throws, so V cannot be recovered from its own code.
                case CODE_SHORT_FORM.V:
                    return new QuantityUUID(tabType, QUANTITY.VOLTAGE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VA:
                    return new QuantityUUID(tabType, QUANTITY.VA, QUALIFIER.POWER, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VA4:
                    return new QuantityUUID(tabType, QUANTITY.VA_CH4, QUALIFIER.POWER, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VAC:
                    return new QuantityUUID(tabType, QUANTITY.VOLTAGE, QUALIFIER.AC, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VAD:
                    return new QuantityUUID(tabType, QUANTITY.VA, QUALIFIER.DEMAND, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.Var:
                    return new QuantityUUID(tabType, QUANTITY.VAR, QUALIFIER.POWER, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.Var4:
                    return new QuantityUUID(tabType, QUANTITY.VAR_CH4, QUALIFIER.POWER, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VD:
                    return new QuantityUUID(tabType, QUANTITY.VOLTAGE, QUALIFIER.DEMAND, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VDC:
                    return new QuantityUUID(tabType, QUANTITY.VOLTAGE, QUALIFIER.DC, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VH:
                case CODE_SHORT_FORM.VHRMS:
                    return new QuantityUUID(tabType, QUANTITY.VOLTAGE, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                // VLL and VLLH both map back to VLL in GetCodeShortForm. A VLLH code sent through
                // both methods therefore comes back without its HARMONICS qualifier.
                case CODE_SHORT_FORM.VLL:
                    return new QuantityUUID(tabType, QUANTITY.LL_VOLTAGE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VLLH:
                    return new QuantityUUID(tabType, QUANTITY.LL_VOLTAGE, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VUB:
                    return new QuantityUUID(tabType, QUANTITY.UNBAL_V, QUALIFIER.UNBAL, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VZERO:
                    return new QuantityUUID(tabType, QUANTITY.VZERO, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VPOSITIVE:
                    return new QuantityUUID(tabType, QUANTITY.VPOSITIVE, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VNEGATIVE:
                    return new QuantityUUID(tabType, QUANTITY.VNEGATIVE, QUALIFIER.HARMONICS, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.WATTDC:
                    return new QuantityUUID(tabType, QUANTITY.WATTS, QUALIFIER.DC, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.WATT:
                    return new QuantityUUID(tabType, QUANTITY.WATTS, QUALIFIER.POWER, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.WATT4:
                    return new QuantityUUID(tabType, QUANTITY.WATTS_CH4, QUALIFIER.POWER, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.WATTC:
                    return new QuantityUUID(tabType, QUANTITY.WATTS, QUALIFIER.COST, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.WATTD:
                    return new QuantityUUID(tabType, QUANTITY.WATTS, QUALIFIER.DEMAND, LocalizationHelper.GetShortFormString(shortForm));
                // NONE builds a code with Quantity NONE on the given view. GetCodeShortForm throws
                // on it, since NONE has no case there.
                case CODE_SHORT_FORM.NONE:
                    return new QuantityUUID(tabType, QUANTITY.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VANG:
                    return new QuantityUUID(tabType, QUANTITY.VOLTAGE_VECTOR_ANGLE, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IANG:
                    return new QuantityUUID(tabType, QUANTITY.CURRENT_VECTOR_ANGLE, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.WATTHOUR:
                    return new QuantityUUID(tabType, QUANTITY.WATTHOUR, QUALIFIER.ENERGY, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.WATTHOUR4:
                    return new QuantityUUID(tabType, QUANTITY.WATTHOUR_CH4, QUALIFIER.ENERGY, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VAHOUR:
                    return new QuantityUUID(tabType, QUANTITY.VAHOUR, QUALIFIER.ENERGY, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VAHOUR4:
                    return new QuantityUUID(tabType, QUANTITY.VAHOUR_CH4, QUALIFIER.ENERGY, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VARHOUR:
                    return new QuantityUUID(tabType, QUANTITY.VARHOUR, QUALIFIER.ENERGY, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VARHOUR4:
                    return new QuantityUUID(tabType, QUANTITY.VARHOUR_CH4, QUALIFIER.ENERGY, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                // The instantaneous power and energy forms have neither a string code nor a
                // reverse mapping, so GetCodeShortForm throws for their codes.
                case CODE_SHORT_FORM.INSTPOWER:
                    return new QuantityUUID(tabType, QUANTITY.INSTPOWER, QUALIFIER.POWER, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.INSTPOWER4:
                    return new QuantityUUID(tabType, QUANTITY.INSTPOWER_CH4, QUALIFIER.POWER, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.INSTENERGY:
                    return new QuantityUUID(tabType, QUANTITY.INSTENERGY, QUALIFIER.ENERGY, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.INSTENERGY4:
                    return new QuantityUUID(tabType, QUANTITY.INSTENERGY_CH4, QUALIFIER.ENERGY, SECOND_QUALIFIER.CH4, LocalizationHelper.GetShortFormString(shortForm));
                // The transient forms reuse VOLTAGE or CURRENT with TRANSIENT or TRANSIENTSUMMARY.
                // GetCodeShortForm reaches the VOLTAGE or CURRENT case, finds no matching
                // qualifier and throws, and IsSupported(1) rejects these codes.
                case CODE_SHORT_FORM.VTRANSIENT:
                    return new QuantityUUID(tabType, QUANTITY.VOLTAGE, QUALIFIER.TRANSIENT, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.ITRANSIENT:
                    return new QuantityUUID(tabType, QUANTITY.CURRENT, QUALIFIER.TRANSIENT, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.VTRANSIENTSUMMARY:
                    return new QuantityUUID(tabType, QUANTITY.VOLTAGE, QUALIFIER.TRANSIENTSUMMARY, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.ITRANSIENTSUMMARY:
                    return new QuantityUUID(tabType, QUANTITY.CURRENT, QUALIFIER.TRANSIENTSUMMARY, LocalizationHelper.GetShortFormString(shortForm));
                // The string constructor forces IEC_61000, but the IEC short forms take the
                // caller's view. So FromShortForm(TREND, PFREQ) is not Equal to new
                // QuantityUUID("PFREQ").
                case CODE_SHORT_FORM.PFREQ:
                    return new QuantityUUID(tabType, QUANTITY.POWER_FREQUENCY, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_MAG:
                    return new QuantityUUID(tabType, QUANTITY.IEC_MAGNITUDE, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_VUNBAL:
                    return new QuantityUUID(tabType, QUANTITY.IEC_VUNBALANCE, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_FLK:
                    return new QuantityUUID(tabType, QUANTITY.IEC_FLICKER, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_RVC:
                    return new QuantityUUID(tabType, QUANTITY.IEC_RAPIDVCHANGE, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_THDV:
                    return new QuantityUUID(tabType, QUANTITY.IEC_THDV, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_THDI:
                    return new QuantityUUID(tabType, QUANTITY.IEC_THDI, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_HARM:
                    return new QuantityUUID(tabType, QUANTITY.IEC_HARMONICS, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_IHARM:
                    return new QuantityUUID(tabType, QUANTITY.IEC_INTERHARMONICS, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_MSV:
                    return new QuantityUUID(tabType, QUANTITY.IEC_MAINSSIGNALLING, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_CURR_MAG:
                    return new QuantityUUID(tabType, QUANTITY.IEC_CURRENT_MAGNITUDE, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_CURR_HARM:
                    return new QuantityUUID(tabType, QUANTITY.IEC_CURRENT_HARMONICS, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_CURR_IHARM:
                    return new QuantityUUID(tabType, QUANTITY.IEC_CURRENT_INTERHARMONICS, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_IUNBAL:
                    return new QuantityUUID(tabType, QUANTITY.IEC_IUNBALANCE, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_FLK_PINST:
                    return new QuantityUUID(tabType, QUANTITY.IEC_FLICKER_PINST, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_FLK_PST:
                    return new QuantityUUID(tabType, QUANTITY.IEC_FLICKER_PST, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_FLK_PLT:
                    return new QuantityUUID(tabType, QUANTITY.IEC_FLICKER_PLT, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                case CODE_SHORT_FORM.IEC_FLAG:
                    return new QuantityUUID(tabType, QUANTITY.IEC_FLAGS, QUALIFIER.NONE, LocalizationHelper.GetShortFormString(shortForm));
                // Short forms with no case, such as Ch and Ch4, throw. This means GetCodeShortForm
                // output cannot always be fed back in.
                default:
                    // The error is a plain Exception with a fixed message, so a catch block has to
                    // target Exception itself.
                    throw new Exception("Invalid code short form");
            }
        }
        /// <summary>
        /// Reads only Qualifier and Quantity; TabType, SecondQualifier and Text play no part, and a
        /// null code throws NullReferenceException at the first test. Example: the parsed "WATT4"
        /// has WATTS_CH4 with POWER and returns Ch4.
        /// </summary>
        public static CODE_SHORT_FORM GetCodeShortForm(QuantityUUID code)
        {
            // DEMAND and COST are checked before the quantity switch, so a demand or cost code of
            // any quantity, for example VOLTAGE with DEMAND, maps to Ch rather than to VAC or VDC.
            if (code.Qualifier == QUALIFIER.DEMAND || code.Qualifier == QUALIFIER.COST)
                return CODE_SHORT_FORM.Ch;
            switch (code.Quantity)
            {
                // For voltage, only DC, AC and HARMONICS qualifiers have a short form. AC maps to
                // VAC, so a code built from "VAC" maps back to it.
                case QUANTITY.VOLTAGE:
                    // The parsed "VDC" returns VDC here. Its TREND view is not part of the result,
                    // so it must be passed again to FromShortForm to rebuild an Equal code.
                    if (code.Qualifier == QUALIFIER.DC)
                        return CODE_SHORT_FORM.VDC;
                    else if (code.Qualifier == QUALIFIER.AC)
                        return CODE_SHORT_FORM.VAC;
                    else if (code.Qualifier == QUALIFIER.HARMONICS)
                        return CODE_SHORT_FORM.VHRMS;
                    break;
                // Current follows the same rule as voltage: AC maps to IAC.
                case QUANTITY.CURRENT:
                    // The parsed "IDC" and "IHRMS" map to IDC and IHRMS, while CURRENT with NONE
                    // or a transient qualifier falls through to the throw.
                    if (code.Qualifier == QUALIFIER.DC)
                        return CODE_SHORT_FORM.IDC;
                    else if (code.Qualifier == QUALIFIER.AC)
                        return CODE_SHORT_FORM.IAC;
                    else if (code.Qualifier == QUALIFIER.HARMONICS)
                        return CODE_SHORT_FORM.IHRMS;
                    break;
                // THDV and THDI map on the quantity alone, so a THDV quantity with Qualifier NONE
                // still gives THDV.
                case QUANTITY.THDV:
                    return CODE_SHORT_FORM.THDV;
                case QUANTITY.THDI:
                    return CODE_SHORT_FORM.THDI;
                case QUANTITY.FREQUENCY:
                    return CODE_SHORT_FORM.FRQ;
                // VA and VAR map to their own forms, while WATTS maps to Ch below. So the parsed
                // "VA" survives a round trip through FromShortForm on TREND, but "WATT" does not.
                case QUANTITY.VA:
                    return CODE_SHORT_FORM.VA;
                case QUANTITY.VAR:
                    return CODE_SHORT_FORM.Var;
                // The parsed "PF" (qualifier NONE) and FromShortForm(PF) (qualifier AC) both map
                // here, so the reverse mapping hides the difference between them.
                case QUANTITY.POWER_FACTOR:
                    return CODE_SHORT_FORM.PF;
                case QUANTITY.UNBAL_V:
                    return CODE_SHORT_FORM.VUB;
                case QUANTITY.VZERO:
                    return CODE_SHORT_FORM.VZERO;
                case QUANTITY.VPOSITIVE:
                    return CODE_SHORT_FORM.VPOSITIVE;
                case QUANTITY.VNEGATIVE:
                    return CODE_SHORT_FORM.VNEGATIVE;
                case QUANTITY.UNBAL_I:
                    return CODE_SHORT_FORM.IUB;
                case QUANTITY.IZERO:
                    return CODE_SHORT_FORM.IZERO;
                case QUANTITY.IPOSITIVE:
                    return CODE_SHORT_FORM.IPOSITIVE;
                case QUANTITY.INEGATIVE:
                    return CODE_SHORT_FORM.INEGATIVE;
                // Any WATTS code that gets past the DEMAND and COST check maps to Ch, whether its
                // qualifier is POWER or DC.
                case QUANTITY.WATTS:
                    return CODE_SHORT_FORM.Ch;
                case QUANTITY.IT:
                    return CODE_SHORT_FORM.It;
                case QUANTITY.TIF:
                    return CODE_SHORT_FORM.TIF;
                case QUANTITY.TDD:
                    return CODE_SHORT_FORM.TDD;
                // All four channel-4 power quantities share the one Ch4 short form, so the reverse
                // mapping cannot tell them apart.
                case QUANTITY.WATTS_CH4:
                case QUANTITY.VA_CH4:
                case QUANTITY.VAR_CH4:
                case QUANTITY.PF_CH4:
                    return CODE_SHORT_FORM.Ch4;
                // PST_INST has its own PSTi form, separate from PST.
                case QUANTITY.PST:
                    return CODE_SHORT_FORM.PST;
                case QUANTITY.PST_INST:
                    return CODE_SHORT_FORM.PSTi;
                case QUANTITY.PLT:
                    return CODE_SHORT_FORM.PLT;
                // LL_VOLTAGE maps to VLL for any qualifier, including the HARMONICS qualifier from
                // VLLH.
                case QUANTITY.LL_VOLTAGE:
                    return CODE_SHORT_FORM.VLL;
                case QUANTITY.VOLTAGE_VECTOR_ANGLE:
                    return CODE_SHORT_FORM.VANG;
                case QUANTITY.CURRENT_VECTOR_ANGLE:
                    return CODE_SHORT_FORM.IANG;
                // The IEC quantities map one to one. For example, "IEC_HARMONICS" gives IEC_HARM,
                // and FromShortForm(IEC_61000, IEC_HARM) then rebuilds a code Equal to the parsed
                // one.
                case QUANTITY.POWER_FREQUENCY:
                    return CODE_SHORT_FORM.PFREQ;
                case QUANTITY.IEC_MAGNITUDE:
                    return CODE_SHORT_FORM.IEC_MAG;
                case QUANTITY.IEC_VUNBALANCE:
                    return CODE_SHORT_FORM.IEC_VUNBAL;
                case QUANTITY.IEC_FLICKER:
                    return CODE_SHORT_FORM.IEC_FLK;
                case QUANTITY.IEC_RAPIDVCHANGE:
                    return CODE_SHORT_FORM.IEC_RVC;
                case QUANTITY.IEC_THDV:
                    return CODE_SHORT_FORM.IEC_THDV;
                case QUANTITY.IEC_THDI:
                    return CODE_SHORT_FORM.IEC_THDI;
                case QUANTITY.IEC_HARMONICS:
                    return CODE_SHORT_FORM.IEC_HARM;
                case QUANTITY.IEC_INTERHARMONICS:
                    return CODE_SHORT_FORM.IEC_IHARM;
                case QUANTITY.IEC_MAINSSIGNALLING:
                    return CODE_SHORT_FORM.IEC_MSV;
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    return CODE_SHORT_FORM.IEC_CURR_MAG;
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    return CODE_SHORT_FORM.IEC_CURR_HARM;
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    return CODE_SHORT_FORM.IEC_CURR_IHARM;
                case QUANTITY.IEC_IUNBALANCE:
                    return CODE_SHORT_FORM.IEC_IUNBAL;
                case QUANTITY.IEC_FLICKER_PINST:
                    return CODE_SHORT_FORM.IEC_FLK_PINST;
                case QUANTITY.IEC_FLICKER_PST:
                    return CODE_SHORT_FORM.IEC_FLK_PST;
                case QUANTITY.IEC_FLICKER_PLT:
                    return CODE_SHORT_FORM.IEC_FLK_PLT;
                case QUANTITY.IEC_FLAGS:
                    return CODE_SHORT_FORM.IEC_FLAG;
            }
            // Reached for any quantity not listed above, including NONE and the energy,
            // instantaneous and transient quantities, and for voltage or current with an unlisted
            // qualifier. Callers must handle the exception.
            throw new Exception("There is no short form for the provided QuantityUUID");
        }
        /// <summary>
        /// Returns the display text, which is empty for codes built without text and may be null
        /// when null text was passed in.
        /// </summary>
        public override string ToString()
        {
            // Returns the field directly, so a parsed code shows its input string unchanged, such
            // as "IEC Flags" with its space.
            return Text;
        }

        public override bool Equals(object obj)
        {
            // The as cast gives null both for a null argument and for an object of another type,
            // so both cases return false.
            QuantityUUID objCur = obj as QuantityUUID;
            if (objCur == null)
                return false;
            // Equality compares only TabType, Quantity, Qualifier and SecondQualifier; Text and
            // Additional are ignored, so two codes with different display text are equal.
            return objCur.TabType == this.TabType && objCur.Quantity == this.Quantity && objCur.Qualifier == this.Qualifier && this.SecondQualifier == objCur.SecondQualifier;
        }

        /// <summary>
        /// Hashes the same four fields that Equals compares, so equal codes find each other in
        /// hash-based collections.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplies by 31 and adds one field at a time; in C#'s default unchecked context,
            // large values wrap instead of throwing. Example: if the four enum values were 1, 2, 3
            // and 0, the hash would be ((1*31+2)*31+3)*31+0 = 31806. Any change to the fields
            // Equals compares must be mirrored here.
            return (((int)TabType * 31 + (int)Quantity) * 31 + (int)Qualifier) * 31 + (int)SecondQualifier;
        }
    }
}
