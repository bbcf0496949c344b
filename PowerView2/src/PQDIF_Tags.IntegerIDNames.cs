/*
 * Turns a four-integer tag and an integer id into the text name of that id. The single method runs
 * through a fixed chain of if statements. Each one tests all four tag elements and the id for
 * exact equality, and the first branch that matches returns its name. Branches sit in consecutive
 * groups that share one tag: the tag picks a family of names, such as phases, units, prefixes or
 * trigger kinds, and the id picks one member. No state is kept between calls, so calls may come in
 * any order and the same input always gives the same string.
 */
using System.Drawing.Drawing2D;



namespace PowerView2
{
    public partial class PQDIF_Tags
    {

        /// <summary>
        /// Reads the tag by index 0 to 3 and never past index 3. Two tags count as the same only
        /// when all four ints are equal in the same positions. Every branch tests tag[0] first and
        /// &amp;&amp; stops at the first false test, so a null array throws NullReferenceException
        /// and an empty one throws IndexOutOfRangeException. An array of one to three ints throws
        /// only when the elements it does hold all equal one branch's values, because only then is
        /// a missing index read; otherwise the call falls through to the empty string. Every return
        /// is a string literal, so the result is never null.
        /// </summary>
        public string PQDIF_GetIntegerIDName(int[] tag, int id)
        {

            // The first group's three branches differ only in id and are listed as 0, 2, 1. That
            // order has no effect, because each id test is exact and at most one can hold. Raising
            // tag[0] by one, to -1988917732, while keeping the other three ints, moves the lookup
            // into the next group, so a change in any single element switches the family.
            if (tag[0] == -1988917733 && tag[1] == 298840515 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_COMP_STYLE_NONE";

            }
            if (tag[0] == -1988917733 && tag[1] == 298840515 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_COMP_STYLE_RECORDLEVEL";

            }
            if (tag[0] == -1988917733 && tag[1] == 298840515 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_COMP_STYLE_TOTALFILE";

            }
            // The compression-algorithm names share tag[1] through tag[3] with the style group
            // above and differ from it only in tag[0]. Ids 0 and 1 are tested as literals.
            if (tag[0] == -1988917732 && tag[1] == 298840515 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_COMP_ALG_NONE";

            }
            if (tag[0] == -1988917732 && tag[1] == 298840515 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_COMP_ALG_ZLIB";

            }
            // This branch compares id to the class constant ID_COMP_ALG_PKZIPCL instead of a
            // literal, so what it catches follows that constant's value. If the constant were 0 or
            // 1, one of the two branches above would already have returned and this name would
            // never come back.
            if (tag[0] == -1988917732 && tag[1] == 298840515 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == ID_COMP_ALG_PKZIPCL)
            {
                return "ID_COMP_ALG_PKZIPCL";

            }
            // The phase names start a new tag[0] and tag[1], while tag[2] and tag[3] stay the same
            // as in the groups above. The ids run from 0 to 9 and then from 13 to 34, each step
            // adding one.
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_PHASE_NONE";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_PHASE_AN";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_PHASE_BN";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 3)
            {
                return "ID_PHASE_CN";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 4)
            {
                return "ID_PHASE_NG";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 5)
            {
                return "ID_PHASE_AB";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 6)
            {
                return "ID_PHASE_BC";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 7)
            {
                return "ID_PHASE_CA";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 8)
            {
                return "ID_PHASE_RES";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 9)
            {
                return "ID_PHASE_NET";

            }
            // Ids 10, 11 and 12 have no branch in this group. For example, id 11 with the phase
            // tag fails every branch below and the call returns the empty string.
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 13)
            {
                return "ID_PHASE_TOTAL";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 14)
            {
                return "ID_PHASE_LN_AVE";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 15)
            {
                return "ID_PHASE_LL_AVE";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 16)
            {
                return "ID_PHASE_WORST";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 17)
            {
                return "ID_PHASE_PLUS";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 18)
            {
                return "ID_PHASE_MINUS";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 19)
            {
                // The general-phase names cover ids 19 to 34 in order, so GENERAL_n answers id n +
                // 18. For example, id 25 gives ID_PHASE_GENERAL_7 and id 34 gives
                // ID_PHASE_GENERAL_16.
                return "ID_PHASE_GENERAL_1";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 20)
            {
                return "ID_PHASE_GENERAL_2";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 21)
            {
                return "ID_PHASE_GENERAL_3";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 22)
            {
                return "ID_PHASE_GENERAL_4";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 23)
            {
                return "ID_PHASE_GENERAL_5";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 24)
            {
                return "ID_PHASE_GENERAL_6";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 25)
            {
                return "ID_PHASE_GENERAL_7";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 26)
            {
                return "ID_PHASE_GENERAL_8";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 27)
            {
                return "ID_PHASE_GENERAL_9";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 28)
            {
                return "ID_PHASE_GENERAL_10";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 29)
            {
                return "ID_PHASE_GENERAL_11";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 30)
            {
                return "ID_PHASE_GENERAL_12";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 31)
            {
                return "ID_PHASE_GENERAL_13";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 32)
            {
                return "ID_PHASE_GENERAL_14";

            }
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 33)
            {
                return "ID_PHASE_GENERAL_15";

            }
            // Id 34 is the highest literal in the phase group, so id 35 or more with this tag
            // finds no branch and ends at the empty string.
            if (tag[0] == -1265793647 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 34)
            {
                return "ID_PHASE_GENERAL_16";

            }
            // The unit names reuse the phase group's tag with only tag[0] changed. Id 1 is listed
            // after id 2, which changes nothing because the two tests exclude each other. The
            // literal ids are 0 to 3, then 6 to 34, so ids 4 and 5 with this tag fall through to
            // the empty string.
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_QU_NONE";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_QU_SECONDS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_QU_TIMESTAMP";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 3)
            {
                return "ID_QU_CYCLES";

            }
            // From here the literal unit ids go up by one from 6 to 34 with no gaps.
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 6)
            {
                return "ID_QU_VOLTS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 7)
            {
                return "ID_QU_AMPS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 8)
            {
                return "ID_QU_VA";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 9)
            {
                return "ID_QU_WATTS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 10)
            {
                return "ID_QU_VARS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 11)
            {
                return "ID_QU_OHMS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 12)
            {
                return "ID_QU_SIEMENS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 13)
            {
                return "ID_QU_VOLTSPERAMP";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 14)
            {
                return "ID_QU_JOULES";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 15)
            {
                return "ID_QU_HERTZ";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 16)
            {
                return "ID_QU_CELCIUS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 17)
            {
                return "ID_QU_DEGREES";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 18)
            {
                return "ID_QU_DB";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 19)
            {
                return "ID_QU_PERCENT";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 20)
            {
                return "ID_QU_PERUNIT";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 21)
            {
                return "ID_QU_SAMPLES";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 22)
            {
                return "ID_QU_VARHOURS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 23)
            {
                return "ID_QU_WATTHOURS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 24)
            {
                return "ID_QU_VAHOURS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 25)
            {
                return "ID_QU_MPS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 26)
            {
                return "ID_QU_MPH";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 27)
            {
                return "ID_QU_BARS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 28)
            {
                return "ID_QU_PASCALS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 29)
            {
                return "ID_QU_NEWTONS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 30)
            {
                return "ID_QU_NEWTONMETERS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 31)
            {
                return "ID_QU_RPM";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 32)
            {
                return "ID_QU_RADPERSEC";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 33)
            {
                return "ID_QU_METERS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 34)
            {
                return "ID_QU_WEBERTURNS";

            }
            // The last five unit branches test against class constants, not literals, so their
            // values decide which ids they catch. If one of them equals a literal already tested
            // in this group, or equals an earlier constant in the group, the earlier branch
            // returns first and this name is never produced.
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == ID_QU_TESLAS)
            {
                return "ID_QU_TESLAS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == ID_QU_WEBERS)
            {
                return "ID_QU_WEBERS";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == ID_QU_VOLTSPERVOLT)
            {
                return "ID_QU_VOLTSPERVOLT";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == ID_QU_AMPSPERAMP)
            {
                return "ID_QU_AMPSPERAMP";

            }
            if (tag[0] == -1265793637 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == ID_QU_AMPSPERVOLT)
            {
                return "ID_QU_AMPSPERVOLT";

            }
            // The series-method names use ids 1, 2 and 4 only. Id 0 and id 3 with this tag get the
            // empty string. The test is plain equality, so id 3 matches neither the id 1 branch
            // nor the id 2 branch.
            if (tag[0] == -1265793631 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_SERIES_METHOD_VALUES";

            }
            if (tag[0] == -1265793631 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_SERIES_METHOD_SCALED";

            }
            if (tag[0] == -1265793631 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 4)
            {
                return "ID_SERIES_METHOD_INCREMENT";

            }
            // The prefix names cover ids 0 to 10 with no gaps. No arithmetic is done on the id;
            // each value is tested on its own. For example, id 7 gives ID_GREEK_KILO and id 11
            // falls through.
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_GREEK_DONTCARE";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_GREEK_FEMTO";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_GREEK_PICO";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 3)
            {
                return "ID_GREEK_NANO";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 4)
            {
                return "ID_GREEK_MICRO";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 5)
            {
                return "ID_GREEK_MILLI";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 6)
            {
                return "ID_GREEK_NONE";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 7)
            {
                return "ID_GREEK_KILO";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 8)
            {
                return "ID_GREEK_MEGA";

            }
            // TERA (id 10) is tested before GIGA (id 9). Reordering these branches is harmless
            // because their ids differ and at most one can match.
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 10)
            {
                return "ID_GREEK_TERA";

            }
            if (tag[0] == -1265793634 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 9)
            {
                return "ID_GREEK_GIGA";

            }
            // The preference names exist only for ids 1 to 3. Id 0 with this tag returns the empty
            // string, unlike several other groups where id 0 has a NONE or DONTCARE name.
            if (tag[0] == -1265793633 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_PREFER_ENG";

            }
            if (tag[0] == -1265793633 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_PREFER_PCT";

            }
            if (tag[0] == -1265793633 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 3)
            {
                return "ID_PREFER_PU";

            }
            // The default-kind names cover ids 0 to 5 in order with no gaps. Id 6 or more with
            // this tag falls through.
            if (tag[0] == -1265793632 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_DEFAULT_DONTCARE";

            }
            if (tag[0] == -1265793632 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_DEFAULT_MAG";

            }
            if (tag[0] == -1265793632 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_DEFAULT_ANG";

            }
            if (tag[0] == -1265793632 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 3)
            {
                return "ID_DEFAULT_REAL";

            }
            if (tag[0] == -1265793632 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 4)
            {
                return "ID_DEFAULT_IMAG";

            }
            if (tag[0] == -1265793632 && tag[1] == 298841589 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 5)
            {
                return "ID_DEFAULT_RX";

            }
            // The trigger names use ids 0, 1, 2, 4, 8 and 16. Apart from 0, each is a single power
            // of two. Only those exact values match, so an id of 3 (1 + 2) or 6 (2 + 4) hits no
            // branch. A caller holding a combined value gets the empty string, not the list of
            // names it is made of.
            if (tag[0] == 1660060036 && tag[1] == 298842564 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_TRIG_NONE";

            }
            if (tag[0] == 1660060036 && tag[1] == 298842564 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_TRIG_LOW";

            }
            if (tag[0] == 1660060036 && tag[1] == 298842564 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_TRIG_HIGH";

            }
            if (tag[0] == 1660060036 && tag[1] == 298842564 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 4)
            {
                return "ID_TRIG_RATE";

            }
            if (tag[0] == 1660060036 && tag[1] == 298842564 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 8)
            {
                return "ID_TRIG_SHAPE";

            }
            if (tag[0] == 1660060036 && tag[1] == 298842564 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 16)
            {
                return "ID_TRIG_OTHER";

            }
            // The transformer-type names share tag[1] to tag[3] with the trigger group. Only ids 2
            // and 1 are named, so any other id, 0 included, falls through.
            if (tag[0] == 1660060041 && tag[1] == 298842564 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_XFORMER_TYPE_CT";

            }
            if (tag[0] == 1660060041 && tag[1] == 298842564 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_XFORMER_TYPE_PT";

            }
            // The trigger-method names have a tag[1] different from every group above, so they
            // cannot be reached with any earlier tag. Ids 0 to 4 are named in order.
            if (tag[0] == 1031303053 && tag[1] == 298841966 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_TRIGGER_METH_NONE";

            }
            if (tag[0] == 1031303053 && tag[1] == 298841966 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_TRIGGER_METH_CHANNEL";

            }
            if (tag[0] == 1031303053 && tag[1] == 298841966 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_TRIGGER_METH_PERIODIC";

            }
            if (tag[0] == 1031303053 && tag[1] == 298841966 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 3)
            {
                return "ID_TRIGGER_METH_EXTERNAL";

            }
            if (tag[0] == 1031303053 && tag[1] == 298841966 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 4)
            {
                return "ID_TRIGGER_METH_PERIODIC_STATS";

            }
            // The measured-quantity names again have their own tag[0] and tag[1] and cover ids 0
            // to 17 with no gaps. Id 18 or more with this tag falls through.
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 0)
            {
                return "ID_QM_NONE";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 1)
            {
                return "ID_QM_VOLTAGE";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 2)
            {
                return "ID_QM_CURRENT";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 3)
            {
                return "ID_QM_POWER";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 4)
            {
                return "ID_QM_ENERGY";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 5)
            {
                return "ID_QM_TEMPERATURE";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 6)
            {
                return "ID_QM_PRESSURE";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 7)
            {
                return "ID_QM_CHARGE";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 8)
            {
                return "ID_QM_EFIELD";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 9)
            {
                return "ID_QM_MFIELD";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 10)
            {
                return "ID_QM_VELOCITY";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 11)
            {
                return "ID_QM_BEARING";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 12)
            {
                return "ID_QM_FORCE";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 13)
            {
                return "ID_QM_TORQUE";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 14)
            {
                return "ID_QM_POSITION";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 15)
            {
                return "ID_QM_FLUXLINKAGE";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 16)
            {
                return "ID_QM_FLUXDENSITY";

            }
            if (tag[0] == -963581838 && tag[1] == 298841941 && tag[2] == -2147448419 && tag[3] == -1552929081 && id == 17)
            {
                return "ID_QM_STATUS";

            }
            // From here on, tag[2] and tag[3] also differ from all earlier groups, so these names
            // are reached only with a tag whose last two ints are 637406131 and 1612159691. This
            // family covers ids 0 to 28 with no gaps.
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 0)
            {
                return "ID_CTT_NONE";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 1)
            {
                return "ID_CTT_NORMAL_TO_LO";

            }
            // Judging by the returned names, ids 1 to 20 step through moves between five levels,
            // four ids for each starting level. Ids 1 to 4 start at NORMAL, 5 to 8 at LO_LO, 9 to
            // 12 at LO, 13 to 16 at HI, and 17 to 20 at HI_HI.
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 2)
            {
                return "ID_CTT_NORMAL_TO_LO_LO";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 3)
            {
                return "ID_CTT_NORMAL_TO_HI";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 4)
            {
                return "ID_CTT_NORMAL_TO_HI_HI";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 5)
            {
                return "ID_CTT_LO_LO_TO_LO";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 6)
            {
                return "ID_CTT_LO_LO_TO_NORMAL";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 7)
            {
                return "ID_CTT_LO_LO_TO_HI";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 8)
            {
                return "ID_CTT_LO_LO_TO_HI_HI";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 9)
            {
                return "ID_CTT_LO_TO_LO_LO";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 10)
            {
                return "ID_CTT_LO_TO_NORMAL";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 11)
            {
                return "ID_CTT_LO_TO_HI";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 12)
            {
                return "ID_CTT_LO_TO_HI_HI";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 13)
            {
                return "ID_CTT_HI_TO_LO_LO";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 14)
            {
                return "ID_CTT_HI_TO_LO";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 15)
            {
                return "ID_CTT_HI_TO_NORMAL";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 16)
            {
                return "ID_CTT_HI_TO_HI_HI";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 17)
            {
                return "ID_CTT_HI_HI_TO_LO_LO";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 18)
            {
                return "ID_CTT_HI_HI_TO_LO";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 19)
            {
                return "ID_CTT_HI_HI_TO_NORMAL";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 20)
            {
                return "ID_CTT_HI_HI_TO_HI";

            }
            // Ids 21 to 28 end this family with names that are not level moves. Id 29 or more with
            // this tag finds no branch.
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 21)
            {
                return "ID_CTT_DB_LO";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 22)
            {
                return "ID_CTT_DB_HI";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 23)
            {
                return "ID_CTT_PERIODIC";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 24)
            {
                return "ID_CTT_MANUAL";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 25)
            {
                return "ID_CTT_INT_CROSS_TRIG";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 26)
            {
                return "ID_CTT_EXT_CROSS_TRIG";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 27)
            {
                return "ID_CTT_MODULE";

            }
            if (tag[0] == 262215874 && tag[1] == 299027274 && tag[2] == 637406131 && tag[3] == 1612159691 && id == 28)
            {
                return "ID_CTT_RATE";

            }


            // The last group's tag differs from every tag above in all four positions. Its names
            // cover ids 1 to 7, and id 0 is not named. A lookup here runs every earlier branch
            // first, and each of those stops at its first failed test.
            if (tag[0] == -1624936736 && tag[1] == 299073595 && tag[2] == 1342189497 && tag[3] == 1293888474 && id == 1)
            {
                return "ID_SINGLE_PHASE";

            }

            if (tag[0] == -1624936736 && tag[1] == 299073595 && tag[2] == 1342189497 && tag[3] == 1293888474 && id == 2)
            {
                return "ID_2ELEMENT_DELTA";

            }
            if (tag[0] == -1624936736 && tag[1] == 299073595 && tag[2] == 1342189497 && tag[3] == 1293888474 && id == 3)
            {
                return "ID_2_5ELEMENT_WYE";

            }
            if (tag[0] == -1624936736 && tag[1] == 299073595 && tag[2] == 1342189497 && tag[3] == 1293888474 && id == 4)
            {
                return "ID_3ELMENT_WYE";

            }
            if (tag[0] == -1624936736 && tag[1] == 299073595 && tag[2] == 1342189497 && tag[3] == 1293888474 && id == 5)
            {
                return "ID_3ELEMENT_DELTA";

            }
            if (tag[0] == -1624936736 && tag[1] == 299073595 && tag[2] == 1342189497 && tag[3] == 1293888474 && id == 6)
            {
                return "ID_SPLIT_PHASE";

            }
            if (tag[0] == -1624936736 && tag[1] == 299073595 && tag[2] == 1342189497 && tag[3] == 1293888474 && id == 7)
            {
                return "ID_2ELEMENT_2PHASE";

            }
            // This line is reached only when no branch matched. That happens when the tag is in no
            // group, when the id has no name in its group, or when a short array failed its tests
            // before any missing index was read. The empty string is the only sign of a miss; an
            // unknown pair throws no exception.
            return "";




        }


    }
}
