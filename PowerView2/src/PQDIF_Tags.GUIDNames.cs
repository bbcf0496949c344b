/*
 * Maps a 128-bit identifier, passed as four signed 32-bit words, to a symbolic name by testing it
 * against a fixed table written as one long if/else-if chain. PQDIF_GetGUIDName walks the branches
 * top to bottom and returns the string literal of the first branch whose four words all equal the
 * input, or an empty string when none does. Nothing is cached or shared between calls, and the
 * method reads only its argument, so calls need no set order. The returned names fall into prefix
 * groups such as tag, ID_DS_TYPE_, ID_VENDOR_, ID_EQUIP_, ID_QT_, ID_DISTURB_,
 * ID_SERIES_VALUE_TYPE_ and ID_QC_.
 */
using System;

namespace PowerView2
{
    public partial class PQDIF_Tags
    {
        /// <summary>
        /// Requires an array holding at least the four words to compare. Only indices 0 to 3 are
        /// read and the array is never written, so a longer array works and its extra elements are
        /// ignored. A null argument throws NullReferenceException on the first comparison, and an
        /// empty array throws IndexOutOfRangeException there. An array of one to three elements
        /// throws only when the words it does hold equal the leading words of some branch, because
        /// &amp;&amp; then goes on to a missing index. Otherwise such an array falls through every
        /// branch to the empty result.
        /// </summary>
        public string PQDIF_GetGUIDName(Int32[] valueGUID) {


            // Every branch tests element 0 first and stops at the first unequal word, so a branch
            // whose element 0 differs costs one comparison. Many branches share elements 1 to 3
            // and differ only in element 0, which keeps each test cheap. The chain is still
            // linear, though: an input that matches nothing is compared against every branch
            // before the fallback. Example: {-1988917736, 298840515, -2147448419, -1552929081}
            // passes all four comparisons here and returns at once without reading further.
            if (valueGUID[0] == -1988917736 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Each hit returns a string literal directly, so the result is exactly the text
                // written in the branch, with its case and underscores. No formatting, lookup or
                // trimming happens. Nothing about which words matched comes back besides that
                // text.
                return "tagBlank";
            }
            else if (valueGUID[0] == -1988917754 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Trace for {-1988917754, 298840515, -2147448419, -1552929081}: the branch above
                // fails at element 0 because -1988917754 is not -1988917736, so its elements 1 to
                // 3 are never read. This branch then compares all four words, finds each equal,
                // and returns.
                return "tagContainer";
            }
            else if (valueGUID[0] == -1988917735 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 here is -1988917735, one above the first branch's -1988917736, yet the
                // -1988917754 branch sits between them in the chain. The branches follow no
                // numeric order, so the search can neither stop early nor bisect. If one four-word
                // tuple ever appeared in two branches, only the earlier one could return.
                return "tagRecDataSource";
            }
            else if (valueGUID[0] == -1265793652 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 1 switches to 298841589 here, while elements 2 and 3 keep -2147448419
                // and -1552929081. All four words must match. So {-1265793652, 298840515,
                // -2147448419, -1552929081}, which mixes this element 0 with the element 1 used
                // above, fails here at element 1. It matches no other branch either and ends at
                // the empty result.
                return "tagRecMonitorSettings";
            }
            else if (valueGUID[0] == -1988917734 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // This branch returns to element 1 298840515 with element 0 -1988917734. The chain
                // has no nesting that tests shared words once per group, so every branch repeats
                // all four comparisons. Any branch can be moved or removed without touching its
                // neighbours.
                return "tagRecObservation";
            }
            else if (valueGUID[0] == -1988917753 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // From here down to the -1988917742 branch, element 0 climbs by one per branch
                // from -1988917753, with the other three words fixed. Only element 0 tells these
                // branches apart.
                return "tagVersionInfo";
            }
            else if (valueGUID[0] == -1988917752 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagFileName";
            }
            else if (valueGUID[0] == -1988917751 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCreation";
            }
            else if (valueGUID[0] == -1988917750 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Each block ends in return, so once a branch matches, no later condition is
                // evaluated. The else keywords only make that explicit; turning them into separate
                // if statements would not change any result.
                return "tagLastSaved";
            }
            else if (valueGUID[0] == -1988917749 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTimesSaved";
            }
            else if (valueGUID[0] == -1988917748 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagLanguage";
            }
            else if (valueGUID[0] == -1988917747 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // To add a name, insert another else-if with all four comparisons anywhere before
                // the final return. Leaving out a comparison would let inputs that differ in that
                // word match too, taking them away from branches further down.
                return "tagTitle";
            }
            else if (valueGUID[0] == -1988917746 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagSubject";
            }
            else if (valueGUID[0] == -1988917745 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagAuthor";
            }
            else if (valueGUID[0] == -1988917744 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagKeywords";
            }
            else if (valueGUID[0] == -1988917743 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagComments";
            }
            else if (valueGUID[0] == -1988917742 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagLastSavedBy";
            }
            else if (valueGUID[0] == -1988917725 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1988917725 breaks the run around it (-1988917742 above, -1988917741
                // below). A branch's position gives it precedence and nothing else. Check whether
                // an identifier is already listed by searching for its full four words, not by
                // looking near numeric neighbours.
                return "tagApplication";
            }
            else if (valueGUID[0] == -1988917741 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // The run from -1988917741 down to -1988917737 resumes after the out-of-place
                // -1988917725. The next value, -1988917736, belongs to the very first branch of
                // the chain.
                return "tagSecurity";
            }
            else if (valueGUID[0] == -1988917740 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagOwner";
            }
            else if (valueGUID[0] == -1988917739 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCopyright";
            }
            else if (valueGUID[0] == -1988917738 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTrademarks";
            }
            else if (valueGUID[0] == -1988917737 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagNotes";
            }
            else if (valueGUID[0] == -1988917733 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 values -1988917733, -1988917732 and -1988917731 follow here, while
                // -1988917734, numerically next to them, was handled several branches above.
                return "tagCompressionStyleID";
            }
            else if (valueGUID[0] == -1988917732 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCompressionAlgorithmID";
            }
            else if (valueGUID[0] == -1988917731 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // After -1988917731, the next element 0 with these other three words is
                // -1988917729, much further down. So {-1988917730, 298840515, -2147448419,
                // -1552929081} matches no branch at all and comes back as the empty string.
                return "tagCompressionChecksum";
            }
            else if (valueGUID[0] == -1265793630 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // A run with element 1 298841589 starts here: element 0 goes from -1265793630 to
                // -1265793623 in steps of one, and only element 0 separates these branches from
                // each other.
                return "tagName";
            }
            else if (valueGUID[0] == -1265793629 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagAddress1";
            }
            else if (valueGUID[0] == -1265793628 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagAddress2";
            }
            else if (valueGUID[0] == -1265793627 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCity";
            }
            else if (valueGUID[0] == -1265793626 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagState";
            }
            else if (valueGUID[0] == -1265793625 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagPostalCode";
            }
            else if (valueGUID[0] == -1265793624 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCountry";
            }
            else if (valueGUID[0] == -1265793623 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // This branch ends that run at -1265793623. The branch after it changes both
                // element 0 and element 1, so its neighbours give no hint of which words it uses.
                return "tagPhoneVoice";
            }
            else if (valueGUID[0] == 1031303040 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // A third element-1 value, 298841966, appears here. With 298840515 and 298841589
                // above, and more values below, the tag-named branches draw on several element-1
                // values while keeping the same last two words. Telling them apart always needs
                // elements 0 and 1 together.
                return "tagPhoneFAX";
            }
            else if (valueGUID[0] == 1031303041 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagEMail";
            }
            else if (valueGUID[0] == -1265793663 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Trace for {-1265793663, 298841589, -2147448419, -1552929081}: no earlier branch
                // uses -1265793663 as element 0, so each of them fails after one comparison. This
                // branch then passes all four.
                return "tagDataSourceTypeID";
            }
            else if (valueGUID[0] == -1265793662 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagVendorID";
            }
            else if (valueGUID[0] == -1265793661 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagEquipmentID";
            }
            else if (valueGUID[0] == -1265793660 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCustomSourceInfo";
            }
            else if (valueGUID[0] == -1265793659 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 keeps stepping by one from -1265793663 through -1265793653 across
                // these branches. The -1265793652 value that would come next belongs to a branch
                // placed near the top of the chain.
                return "tagSerialNumberDS";
            }
            else if (valueGUID[0] == -1265793658 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagVersionDS";
            }
            else if (valueGUID[0] == -1265793657 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagNameDS";
            }
            else if (valueGUID[0] == -1265793656 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagOwnerDS";
            }
            else if (valueGUID[0] == -1265793655 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagLocationDS";
            }
            else if (valueGUID[0] == -1265793654 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTimeZoneDS";
            }
            else if (valueGUID[0] == -1265793653 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCoordinatesDS";
            }
            else if (valueGUID[0] == -1265793651 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1265793651 continues the 298841589 sequence, which carries on from
                // -1265793650 in the next few branches.
                return "tagChannelDefns";
            }
            else if (valueGUID[0] == 1031303042 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303042 joins the 298841966 family begun by 1031303040 and
                // 1031303041 above. That family is spread across many later tag branches and one
                // ID_SERIES_VALUE_TYPE_ branch, with no grouping in the chain.
                return "tagInstrumentTypeID";
            }
            else if (valueGUID[0] == 1031303043 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagInstrumentModelName";
            }
            else if (valueGUID[0] == 1031303044 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagInstrumentModelNumber";
            }
            else if (valueGUID[0] == -1265793650 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1265793650 here; the -1265793649 branch sits far below, among the
                // channel-setting branches.
                return "tagOneChannelDefn";
            }
            else if (valueGUID[0] == -1265793648 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagChannelName";
            }
            else if (valueGUID[0] == -1265793647 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagPhaseID";
            }
            else if (valueGUID[0] == -1265793645 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagOtherChannelIdentif(ier";
            }
            else if (valueGUID[0] == -1265793644 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 values -1265793645 and -1265793644 come before -1265793646, which
                // follows. Swapping two branches with different tuples never changes a result,
                // since no input can satisfy both.
                return "tagGroupName";
            }
            else if (valueGUID[0] == -1265793646 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagQuantityTypeID";
            }
            else if (valueGUID[0] == -963581838 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // A fourth element-1 value, 298841941, with element 0 -963581838. The same element
                // 1 reappears in an ID_INSTR_TYPE_ branch and in many ID_SERIES_VALUE_TYPE_
                // branches. The prefix of the returned name therefore cannot be inferred from any
                // single word of the input.
                return "tagQuantityMeasuredID";
            }
            else if (valueGUID[0] == -1988917726 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1988917726 goes back to the 298840515 family from the top of the
                // chain; other members of that family are scattered further down.
                return "tagPhysicalChannel";
            }
            else if (valueGUID[0] == -1265793643 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagQuantityName";
            }
            else if (valueGUID[0] == -1265793642 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1265793642 here, while -1265793641 is used much further down by a
                // branch in the observation part of the chain.
                return "tagPrimarySeriesIdx";
            }
            else if (valueGUID[0] == -1265793640 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // The value -1265793639 falls between this branch's -1265793640 and the
                // -1265793638 of the branch after next, and no branch uses it. {-1265793639,
                // 298841589, -2147448419, -1552929081} runs through the whole chain and gets the
                // empty string.
                return "tagSeriesDefns";
            }
            else if (valueGUID[0] == -1265793638 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagOneSeriesDefn";
            }
            else if (valueGUID[0] == -1265793636 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1265793636 is tested before -1265793637 in the next branch. As with
                // every branch, only exact equality matters, so this order has no effect.
                return "tagValueTypeID";
            }
            else if (valueGUID[0] == -1265793637 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagQuantityUnitsID";
            }
            else if (valueGUID[0] == 1031303070 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303070 in the 298841966 family. Values 1031303067 and 1031303068
                // are not used by any branch.
                return "tagQuantityCharacteristicID";
            }
            else if (valueGUID[0] == -1592593375 && valueGUID[1] == 299020561 && valueGUID[2] == 1073756059 && valueGUID[3] == 674049029)
            {
                // This is the first branch whose last two words differ from the -2147448419,
                // -1552929081 pair used so far. Each word is compared on its own, so an input
                // needs the exact value in all four positions; sharing some words with a branch is
                // never a partial match.
                return "tagQuantitySignif(icantDigitsID";
            }
            else if (valueGUID[0] == -81621280 && valueGUID[1] == 299039885 && valueGUID[2] == 1610652340 && valueGUID[3] == -2089700600)
            {
                // Element 3 here, -2089700600, also ends the 133130400-to-133130415 branches in
                // the ID_QC_ part, but elements 1 and 2 differ. Agreement in element 3 alone never
                // decides a match.
                return "tagQuantityResolutionID";
            }
            else if (valueGUID[0] == -1265793631 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1265793631 fits between the -1265793632 and -1265793630 entries used
                // elsewhere in the 298841589 family.
                return "tagStorageMethodID";
            }
            else if (valueGUID[0] == -1265793635 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagValueTypeName";
            }
            else if (valueGUID[0] == -1265793634 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1265793634 and the two branches after it take -1265793633 and
                // -1265793632, with the same other three words.
                return "tagHintGreekPrefixID";
            }
            else if (valueGUID[0] == -1265793633 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagHintPreferredUnitsID";
            }
            else if (valueGUID[0] == -1265793632 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagHintDefaultDisplayID";
            }
            else if (valueGUID[0] == 659018817 && valueGUID[1] == 298986448 && valueGUID[2] == 1610629806 && valueGUID[3] == 673593864)
            {
                // These two branches differ only in element 0, 659018817 here and 659018816 next,
                // with elements 1 to 3 shared. That triple returns later for 659018818 through
                // 659018821.
                return "tagProbInterval";
            }
            else if (valueGUID[0] == 659018816 && valueGUID[1] == 298986448 && valueGUID[2] == 1610629806 && valueGUID[3] == 673593864)
            {
                return "tagProbPercentile";
            }
            else if (valueGUID[0] == 262215880 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                // Element 0 262215880 belongs to a triple (299027274, 637406131, 1612159691) whose
                // other members, 262215872 through 262215879, are scattered further down rather
                // than kept together.
                return "tagSeriesNominalQuantity";
            }
            else if (valueGUID[0] == 1660060035 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1660060035 with element 1 298842564 opens a family that covers
                // 1660060032 to 1660060050 in later branches, in no fixed order.
                return "tagEffective";
            }
            else if (valueGUID[0] == 1031303045 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303045 continues the 298841966 family after 1031303044; 1031303046
                // follows in the next branch.
                return "tagTimeInstalled";
            }
            else if (valueGUID[0] == 1031303046 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTimeRemoved";
            }
            else if (valueGUID[0] == 1660060032 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Elements 0 1660060032, 1660060033 and 1660060034 run here in order, ahead of
                // 1660060035, which was tested earlier. Order does not matter, because no input
                // equals two distinct tuples.
                return "tagUseCalibration";
            }
            else if (valueGUID[0] == 1660060033 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagUseTransducer";
            }
            else if (valueGUID[0] == 1660060034 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagChannelSettingsArray";
            }
            else if (valueGUID[0] == 262215875 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                // Another member of the 262215872-to-262215880 triple, sitting among branches that
                // use other words.
                return "tagNominalFrequency";
            }
            else if (valueGUID[0] == -1624936736 && valueGUID[1] == 299073595 && valueGUID[2] == 1342189497 && valueGUID[3] == 1293888474)
            {
                // This triple (299073595, 1342189497, 1293888474) shares elements 2 and 3 with a
                // later ID_SERIES_VALUE_TYPE_ branch whose element 1 is 299076302. Element 1 alone
                // keeps them apart.
                return "tagSettingPhysicalConnection";
            }
            else if (valueGUID[0] == 1031303066 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303066 in the 298841966 family; 1031303065 is used by a branch
                // much later in the chain.
                return "tagOneChannelSetting";
            }
            else if (valueGUID[0] == -1265793649 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1265793649 fills the gap between -1265793650 and -1265793648, both
                // handled above.
                return "tagChannelDefnIdx";
            }
            else if (valueGUID[0] == 1660060036 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Trace for a one-element array {1660060036}: every earlier branch fails at
                // element 0, since none uses 1660060036. This branch passes element 0 and then
                // reads element 1, which throws IndexOutOfRangeException. A short array throws
                // only where its first word happens to match.
                return "tagTriggerTypeID";
            }
            else if (valueGUID[0] == 1031303047 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // The value 1031303048 between this branch and the next is unused. {1031303048,
                // 298841966, -2147448419, -1552929081} matches nothing and yields the empty
                // string.
                return "tagFullScale";
            }
            else if (valueGUID[0] == 1031303049 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagNoiseFloor";
            }
            else if (valueGUID[0] == 1660060040 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1660060040, then 1660060041 through 1660060050 in steps of one over
                // the following branches, all sharing element 1 298842564.
                return "tagTriggerShapeParam";
            }
            else if (valueGUID[0] == 1660060041 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagXDTransformerTypeID";
            }
            else if (valueGUID[0] == 1660060042 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagXDSystemSideRatio";
            }
            else if (valueGUID[0] == 1660060043 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagXDMonitorSideRatio";
            }
            else if (valueGUID[0] == 1660060044 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagXDFrequencyResponse";
            }
            else if (valueGUID[0] == 1660060045 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // The run of the 1660060040 family continues unbroken with 1660060045; values
                // 1660060037 to 1660060039 are handled by branches further down.
                return "tagCalTimeSkew";
            }
            else if (valueGUID[0] == 1660060046 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCalOffset";
            }
            else if (valueGUID[0] == 1660060047 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCalRatio";
            }
            else if (valueGUID[0] == 1660060048 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCalMustUseARCal";
            }
            else if (valueGUID[0] == 1660060049 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCalApplied";
            }
            else if (valueGUID[0] == 1660060050 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagCalRecorded";
            }
            else if (valueGUID[0] == 1527968817 && valueGUID[1] == 299106132 && valueGUID[2] == 1342204089 && valueGUID[3] == 1293888474)
            {
                // This triple (299106132, 1342204089, 1293888474) uses element 0 1527968816 to
                // 1527968818, interleaved with 1660060037 and 1660060038 branches. Neighbouring
                // branches in the chain can use entirely different words.
                return "tagTriggerHighHigh";
            }
            else if (valueGUID[0] == 1660060038 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTriggerHigh";
            }
            else if (valueGUID[0] == 1660060037 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTriggerLow";
            }
            else if (valueGUID[0] == 1527968816 && valueGUID[1] == 299106132 && valueGUID[2] == 1342204089 && valueGUID[3] == 1293888474)
            {
                // Element 0 1527968816 here, one below the 1527968817 tested two branches above;
                // 1527968818 follows next.
                return "tagTriggerLowLow";
            }
            else if (valueGUID[0] == 1527968818 && valueGUID[1] == 299106132 && valueGUID[2] == 1342204089 && valueGUID[3] == 1293888474)
            {
                return "tagTriggerDeadBand";
            }
            else if (valueGUID[0] == 1660060039 && valueGUID[1] == 298842564 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1660060039 completes the 1660060032-to-1660060050 range; each value in
                // it is used by exactly one branch in the chain.
                return "tagTriggerRate";
            }
            else if (valueGUID[0] == 1031303050 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303050 starts a stretch that steps by one through 1031303056 in
                // the next branches, all sharing element 1 298841966.
                return "tagObservationName";
            }
            else if (valueGUID[0] == 1031303051 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTimeCreate";
            }
            else if (valueGUID[0] == 1031303052 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTimeStart";
            }
            else if (valueGUID[0] == 1031303053 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTriggerMethodID";
            }
            else if (valueGUID[0] == 1031303054 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagTimeTriggered";
            }
            else if (valueGUID[0] == 1031303055 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagChannelTriggerIdx";
            }
            else if (valueGUID[0] == 1031303056 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagObservationSerial";
            }
            else if (valueGUID[0] == -1988917727 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1988917727 uses the same other three words as the first branch of the
                // chain. Position in the chain is no guide to which words a branch uses.
                return "tagObservationAggregationSerial";
            }
            else if (valueGUID[0] == -1265793641 && valueGUID[1] == 298841589 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1265793641 is the value left open between -1265793642 and -1265793640
                // above.
                return "tagDisturbanceCategoryID";
            }
            else if (valueGUID[0] == 1031303057 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303057, then 1031303058 and 1031303059 in later branches,
                // interleaved with other triples.
                return "tagChannelInstances";
            }
            else if (valueGUID[0] == 262215872 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                // Element 0 262215872 and 262215873 (next branch) are the lowest two values of the
                // 262215872-to-262215880 set.
                return "tagCharactDisturbDirection";
            }
            else if (valueGUID[0] == 262215873 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                return "tagCharactDisturbDirectionQuality";
            }
            else if (valueGUID[0] == 1031303058 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagOneChannelInst";
            }
            else if (valueGUID[0] == 659018820 && valueGUID[1] == 298986448 && valueGUID[2] == 1610629806 && valueGUID[3] == 673593864)
            {
                // Element 0 659018820 with the 298986448 triple; 659018819 is tested just below
                // and 659018821 after it.
                return "tagCharactDuration";
            }
            else if (valueGUID[0] == 1031303059 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagSeriesInstances";
            }
            else if (valueGUID[0] == 659018819 && valueGUID[1] == 298986448 && valueGUID[2] == 1610629806 && valueGUID[3] == 673593864)
            {
                return "tagCharactMagnitude";
            }
            else if (valueGUID[0] == 659018821 && valueGUID[1] == 298986448 && valueGUID[2] == 1610629806 && valueGUID[3] == 673593864)
            {
                return "tagCharactFrequency";
            }
            else if (valueGUID[0] == 262215879 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                // From here element 0 steps down by one, 262215879, 262215878, 262215877,
                // 262215876, to 262215874, in successive branches. Only element 0 changes between
                // them.
                return "tagChanTriggerModuleInfo";
            }
            else if (valueGUID[0] == 262215878 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                return "tagChanTriggerModuleName";
            }
            else if (valueGUID[0] == 262215877 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                return "tagCrossTriggerDeviceName";
            }
            else if (valueGUID[0] == 262215876 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                return "tagCrossTriggerChanIdx";
            }
            else if (valueGUID[0] == 262215874 && valueGUID[1] == 299027274 && valueGUID[2] == 637406131 && valueGUID[3] == 1612159691)
            {
                return "tagChanTriggerTypeID";
            }
            else if (valueGUID[0] == 659018818 && valueGUID[1] == 298986448 && valueGUID[2] == 1610629806 && valueGUID[3] == 673593864)
            {
                // Element 0 659018818 rejoins the triple shared with 659018816, 659018817,
                // 659018819, 659018820 and 659018821.
                return "tagChannelFrequency";
            }
            else if (valueGUID[0] == -116530664 && valueGUID[1] == 1290921595 && valueGUID[2] == 565220770 && valueGUID[3] == 1734857890)
            {
                // None of this branch's words follow the 29884xxxx-style element 1 seen in its
                // neighbours. Only an exact four-word input reaches it.
                return "tagChannelGroupID";
            }
            else if (valueGUID[0] == 1031303060 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303060 through 1031303063 run in order over this branch and the
                // next three.
                return "tagOneSeriesInstance";
            }
            else if (valueGUID[0] == 1031303061 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagSeriesBaseQuantity";
            }
            else if (valueGUID[0] == 1031303062 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagSeriesScale";
            }
            else if (valueGUID[0] == 1031303063 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagSeriesOffset";
            }
            else if (valueGUID[0] == -1988917729 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -1988917729 and -1988917728 (next branch) resume the 298840515 family.
                // -1988917730 stays unused.
                return "tagSeriesShareChannelIdx";
            }
            else if (valueGUID[0] == -1988917728 && valueGUID[1] == 298840515 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "tagSeriesShareSeriesIdx";
            }
            else if (valueGUID[0] == 1031303065 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303065 leaves 1031303064 unused in the 298841966 family. This is
                // the last branch returning a tag-prefixed name.
                return "tagSeriesValues";
            }
            else if (valueGUID[0] == -424339664 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // The returned names switch to the ID_DS_TYPE_ prefix, but the comparisons work as
                // above; the prefix lives only in the text. Element 0 runs from -424339664 to
                // -424339660 over these five branches, with element 1 298841927, which the
                // ID_VENDOR_, ID_EQUIP_ and ID_INSTR_TYPE_ branches also use.
                return "ID_DS_TYPE_MEASURE";
            }
            else if (valueGUID[0] == -424339663 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_DS_TYPE_MANUAL";
            }
            else if (valueGUID[0] == -424339662 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_DS_TYPE_SIMULATE";
            }
            else if (valueGUID[0] == -424339661 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_DS_TYPE_BENCHMARK";
            }
            else if (valueGUID[0] == -424339660 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Together with the ID_VENDOR_, ID_EQUIP_ and ID_INSTR_TYPE_ branches that share
                // these three trailing words, element 0 covers every value from -424339711 to
                // -424339656 with no gap. A new entry with the same trailing words needs an
                // element 0 outside that range.
                return "ID_DS_TYPE_DEBUG";
            }
            else if (valueGUID[0] == -489009023 && valueGUID[1] == 299073499 && valueGUID[2] == 1073756571 && valueGUID[3] == 674049029)
            {
                // The first ID_VENDOR_ branch uses its own triple (299073499, 1073756571,
                // 674049029). The next branch and two ID_EQUIP_ branches further down reuse it
                // with element 0 -489009022, -489009021 and -489009020.
                return "ID_VENDOR_SATEC";
            }
            else if (valueGUID[0] == -489009022 && valueGUID[1] == 299073499 && valueGUID[2] == 1073756571 && valueGUID[3] == 674049029)
            {
                return "ID_VENDOR_WPT";
            }
            else if (valueGUID[0] == -424339711 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // The vendor branches from here take element 0 from -424339711 up to -424339690 in
                // steps of one, all with the 298841927 triple. They differ from the ID_DS_TYPE_
                // branches only in element 0.
                return "ID_VENDOR_NONE";
            }
            else if (valueGUID[0] == -424339710 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_BMI";
            }
            else if (valueGUID[0] == -424339709 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_BPA";
            }
            else if (valueGUID[0] == -424339708 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_CESI";
            }
            else if (valueGUID[0] == -424339707 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_COOPER";
            }
            else if (valueGUID[0] == -424339706 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_DCG";
            }
            else if (valueGUID[0] == -424339705 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Trace for {-424339705, 298841927, -2147448419, -1552929081}: no earlier branch
                // uses -424339705 as element 0, so each fails after one comparison. This branch is
                // the first to pass all four.
                return "ID_VENDOR_DRANETZ";
            }
            else if (valueGUID[0] == -424339704 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_EDF";
            }
            else if (valueGUID[0] == -424339703 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_EPRI";
            }
            else if (valueGUID[0] == -424339702 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_ELECTROTEK";
            }
            else if (valueGUID[0] == -424339701 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_FLUKE";
            }
            else if (valueGUID[0] == -424339700 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_HYDROQUEBEC";
            }
            else if (valueGUID[0] == -424339699 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_IEEE";
            }
            else if (valueGUID[0] == -424339698 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_KREISSJOHNSON";
            }
            else if (valueGUID[0] == -424339697 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_METROSONIC";
            }
            else if (valueGUID[0] == -424339696 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_PML";
            }
            else if (valueGUID[0] == -424339695 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_PSI";
            }
            else if (valueGUID[0] == -424339694 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_PTI";
            }
            else if (valueGUID[0] == -424339693 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_PUBLICDOMAIN";
            }
            else if (valueGUID[0] == -424339692 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_RPM";
            }
            else if (valueGUID[0] == -424339691 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_VENDOR_SQUAREDPOWERLOGIC";
            }
            else if (valueGUID[0] == -424339690 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -424339690 closes the contiguous vendor run. -424339689 continues
                // directly into the ID_EQUIP_ branches below.
                return "ID_VENDOR_TELOG";
            }
            else if (valueGUID[0] == 1620758208 && valueGUID[1] == 299145533 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // From here the vendor branches leave the shared triple. Element 3 is 21587, a
                // small positive number rather than the large negatives seen before. All words are
                // compared as signed Int32, so words whose unsigned value exceeds Int32.MaxValue
                // appear in this table as negative literals.
                return "ID_VENDOR_PMI";
            }
            else if (valueGUID[0] == -1246373279 && valueGUID[1] == 299164385 && valueGUID[2] == -536815230 && valueGUID[3] == -1801424232)
            {
                // This triple (299164385, -536815230, -1801424232) recurs for one ID_EQUIP_ branch
                // whose element 0 is one higher. Elements 2 and 3 also recur with a different
                // element 1 later on.
                return "ID_VENDOR_METONE";
            }
            else if (valueGUID[0] == 265659304 && valueGUID[1] == 299030330 && valueGUID[2] == 1162100396 && valueGUID[3] == 21587)
            {
                // Element 0 265659304 here and 265659306 in an ID_EQUIP_ branch below share the
                // other three words. 265659305 is used by no branch.
                return "ID_VENDOR_TRINERGI";
            }
            else if (valueGUID[0] == 1375911168 && valueGUID[1] == 299181148 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1375911168 opens a triple (299181148, 1162130340, 21587) used again
                // for 1375911169 and 1375911171 to 1375911175 in ID_EQUIP_ and ID_QC_ branches.
                // 1375911170 is not used.
                return "ID_VENDOR_GE";
            }
            else if (valueGUID[0] == -2134595806 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                // Element 0 -2134595806 with a triple (299116566, 1073788042, 646801669) that the
                // next-but-one vendor branch and several ID_EQUIP_ branches reuse with nearby
                // element 0 values.
                return "ID_VENDOR_LEM";
            }
            else if (valueGUID[0] == -2134595743 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                return "ID_VENDOR_ACTL";
            }
            else if (valueGUID[0] == 1695520911 && valueGUID[1] == 1203255180 && valueGUID[2] == -875762246 && valueGUID[3] == -677735105)
            {
                return "ID_VENDOR_ADVANTECH";
            }
            else if (valueGUID[0] == -135664784 && valueGUID[1] == 299265821 && valueGUID[2] == 536916892 && valueGUID[3] == 994382048)
            {
                // Element 0 -135664784 with a triple (299265821, 536916892, 994382048) that is
                // reused once, near the end of the ID_EQUIP_ group, with a quite different element
                // 0.
                return "ID_VENDOR_ELCOM";
            }
            else if (valueGUID[0] == -489009021 && valueGUID[1] == 299073499 && valueGUID[2] == 1073756571 && valueGUID[3] == 674049029)
            {
                // The ID_EQUIP_ branches start here, first reusing the vendor triple from above
                // with element 0 -489009021 and then -489009020.
                return "ID_EQUIP_WPT_5530";
            }
            else if (valueGUID[0] == -489009020 && valueGUID[1] == 299073499 && valueGUID[2] == 1073756571 && valueGUID[3] == 674049029)
            {
                return "ID_EQUIP_WPT_5540";
            }
            else if (valueGUID[0] == -239057024 && valueGUID[1] == 299061499 && valueGUID[2] == 1162100396 && valueGUID[3] == 21587)
            {
                // Elements 2 and 3 (1162100396, 21587) also appear with element 1 299030330 and
                // 299035527 in other branches. Element 1 299061499 here keeps this tuple distinct.
                return "ID_EQUIP_BMI_3100";
            }
            else if (valueGUID[0] == -424339689 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -424339689 continues directly from the last contiguous vendor value
                // and runs on to -424339665 over the following equipment branches.
                return "ID_EQUIP_BMI_7100";
            }
            else if (valueGUID[0] == -424339688 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_BMI_8010";
            }
            else if (valueGUID[0] == -424339687 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_BMI_8020";
            }
            else if (valueGUID[0] == -424339686 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_BMI_9010";
            }
            else if (valueGUID[0] == -424339685 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_COOPER_VHARM";
            }
            else if (valueGUID[0] == -424339684 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_COOPER_VFLICKER";
            }
            else if (valueGUID[0] == -424339683 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_DCG_EMTP";
            }
            else if (valueGUID[0] == -424339682 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_DRANETZ_656";
            }
            else if (valueGUID[0] == -424339681 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_DRANETZ_658";
            }
            else if (valueGUID[0] == -424339679 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -424339679 is tested before -424339680 in the next branch; the pair is
                // simply swapped relative to numeric order.
                return "ID_EQUIP_ETK_TESTPROGRAM";
            }
            else if (valueGUID[0] == -424339680 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_DRANETZ_8000";
            }
            else if (valueGUID[0] == -424339678 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_ETK_PQDIFEDITOR";
            }
            else if (valueGUID[0] == -424339677 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_ETK_PASS";
            }
            else if (valueGUID[0] == -424339676 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_ETK_SUPERHARM";
            }
            else if (valueGUID[0] == -424339675 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_ETK_SUPERTRAN";
            }
            else if (valueGUID[0] == -424339674 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_ETK_TOP";
            }
            else if (valueGUID[0] == -424339673 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_ETK_PQVIEW";
            }
            else if (valueGUID[0] == -424339672 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_ETK_HARMONI";
            }
            else if (valueGUID[0] == -424339671 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_FLUKE_CUR";
            }
            else if (valueGUID[0] == -424339669 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // A second swapped pair: -424339669 is tested here before -424339670 in the next
                // branch.
                return "ID_EQUIP_IEEE_COMTRADE";
            }
            else if (valueGUID[0] == -424339670 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_FLUKE_F41";
            }
            else if (valueGUID[0] == -424339668 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_PUBLIC_ATP";
            }
            else if (valueGUID[0] == -424339667 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_METROSONIC_M1";
            }
            else if (valueGUID[0] == -424339666 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_SQD_SMS";
            }
            else if (valueGUID[0] == -424339665 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -424339665 is the last of the equipment run; -424339664 belongs to the
                // first ID_DS_TYPE_ branch above.
                return "ID_EQUIP_TELOG_M1";
            }
            else if (valueGUID[0] == 139929296 && valueGUID[1] == 298851776 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 values 139929296 to 139929302, with element 1 298851776 and the common
                // trailing pair, run in order over this branch and the next six.
                return "ID_EQUIP_PML_3710";
            }
            else if (valueGUID[0] == 139929297 && valueGUID[1] == 298851776 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_PML_3720";
            }
            else if (valueGUID[0] == 139929298 && valueGUID[1] == 298851776 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_PML_3800";
            }
            else if (valueGUID[0] == 139929299 && valueGUID[1] == 298851776 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_PML_7300";
            }
            else if (valueGUID[0] == 139929300 && valueGUID[1] == 298851776 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_PML_7700";
            }
            else if (valueGUID[0] == 139929301 && valueGUID[1] == 298851776 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_PML_VIP";
            }
            else if (valueGUID[0] == 139929302 && valueGUID[1] == 298851776 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_EQUIP_PML_LOGSERVER";
            }
            else if (valueGUID[0] == -1246373278 && valueGUID[1] == 299164385 && valueGUID[2] == -536815230 && valueGUID[3] == -1801424232)
            {
                // Element 0 -1246373278 reuses the triple of the vendor branch whose element 0 is
                // -1246373279.
                return "ID_EQUIP_METONE_ELT15";
            }
            else if (valueGUID[0] == 1620758209 && valueGUID[1] == 299145533 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1620758209 reuses the triple of the vendor branch at 1620758208.
                return "ID_EQUIP_PMI_SCANNER";
            }
            else if (valueGUID[0] == -1833461893 && valueGUID[1] == 1197870082 && valueGUID[2] == 937283477 && valueGUID[3] == 397717148)
            {
                // Branches like this follow no run seen so far and are matched purely on their own
                // four words. A single mistyped digit in any word leaves the identifier unmatched,
                // and the method then returns the empty string rather than failing.
                return "ID_EQUIP_ADVANTECH_ADAM4017";
            }
            else if (valueGUID[0] == -750273946 && valueGUID[1] == 299164492 && valueGUID[2] == -536815230 && valueGUID[3] == -1801424232)
            {
                // Element 0 -750273946 uses a triple (299164492, -536815230, -1801424232) that
                // shares elements 2 and 3 with the 299164385 triple above. Five ID_QC_ branches
                // near the end of the chain reuse it with element 0 -750273947 to -750273951.
                return "ID_EQUIP_ETK_DSS";
            }
            else if (valueGUID[0] == 805836062 && valueGUID[1] == 1141187351 && valueGUID[2] == -1276666203 && valueGUID[3] == -1452865870)
            {
                return "ID_EQUIP_ADVANTECH_ADAM4018";
            }
            else if (valueGUID[0] == 974845959 && valueGUID[1] == 1173885767 && valueGUID[2] == -2114688362 && valueGUID[3] == -1910460730)
            {
                return "ID_EQUIP_ADVANTECH_ADAM4018M";
            }
            else if (valueGUID[0] == -1950727829 && valueGUID[1] == 1175889900 && valueGUID[2] == -27684981 && valueGUID[3] == 1026705879)
            {
                return "ID_EQUIP_ADVANTECH_ADAM4052";
            }
            else if (valueGUID[0] == -411231615 && valueGUID[1] == 299176501 && valueGUID[2] == 268472483 && valueGUID[3] == -867265884)
            {
                // Element 0 -411231615 with a triple (299176501, 268472483, -867265884) not used
                // by any neighbouring branch.
                return "ID_EQUIP_BMI_8800";
            }
            else if (valueGUID[0] == 265659306 && valueGUID[1] == 299030330 && valueGUID[2] == 1162100396 && valueGUID[3] == 21587)
            {
                // Element 0 265659306 shares its triple with the vendor branch at 265659304, and
                // 265659305 between them is unused.
                return "ID_EQUIP_TRINERGI_PQM";
            }
            else if (valueGUID[0] == -205545311 && valueGUID[1] == 299035527 && valueGUID[2] == 1162100396 && valueGUID[3] == 21587)
            {
                // Elements 2 and 3 here equal those at 265659304 and 265659306, but element 1
                // 299035527 differs from their 299030330.
                return "ID_EQUIP_MEDCAL";
            }
            else if (valueGUID[0] == 1375911169 && valueGUID[1] == 299181148 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_EQUIP_GE_KV";
            }
            else if (valueGUID[0] == 1375911171 && valueGUID[1] == 299181148 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // {1375911170, 299181148, 1162130340, 21587} slips between this branch's
                // 1375911171 and the 1375911169 branch above. No branch holds 1375911170, so that
                // input returns the empty string.
                return "ID_EQUIP_GE_KV2";
            }
            else if (valueGUID[0] == 1375911172 && valueGUID[1] == 299181148 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1375911172 to 1375911174 over this branch and the next two; 1375911175
                // reappears in an ID_QC_ branch at the end of the chain.
                return "ID_EQUIP_ACUMENTRICS_CONTROL";
            }
            else if (valueGUID[0] == 1375911173 && valueGUID[1] == 299181148 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_EQUIP_ETK_TEXTPQDIF";
            }
            else if (valueGUID[0] == 1375911174 && valueGUID[1] == 299181148 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_EQUIP_ETK_PQWEB";
            }
            else if (valueGUID[0] == -2134595805 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                // Element 0 -2134595805 here, then -2134595803 and -2134595801 down to
                // -2134595797. -2134595804 and -2134595802 have no branch.
                return "ID_EQUIP_QWAVE_POWER_DISTRIBUTION";
            }
            else if (valueGUID[0] == -2134595803 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                return "ID_EQUIP_QWAVE_POWER_TRANSMISSION";
            }
            else if (valueGUID[0] == -2134595801 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                return "ID_EQUIP_QWAVE_MICRO";
            }
            else if (valueGUID[0] == -2134595800 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                return "ID_EQUIP_QWAVE_TWIN";
            }
            else if (valueGUID[0] == -2134595799 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                return "ID_EQUIP_QWAVE_PREMIUM";
            }
            else if (valueGUID[0] == -2134595798 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                return "ID_EQUIP_QWAVE_LIGHT";
            }
            else if (valueGUID[0] == -2134595797 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                return "ID_EQUIP_QWAVE_NOMAD";
            }
            else if (valueGUID[0] == -2134595742 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                // Element 0 -2134595742 and, two branches below, -2134595740 reuse the same
                // triple; -2134595741 is unused.
                return "ID_EQUIP_EWON_4000";
            }
            else if (valueGUID[0] == -2134595740 && valueGUID[1] == 299116566 && valueGUID[2] == 1073788042 && valueGUID[3] == 646801669)
            {
                return "ID_EQUIP_QUALIMETRE";
            }
            else if (valueGUID[0] == -714617999 && valueGUID[1] == 1106164928 && valueGUID[2] == -2060088178 && valueGUID[3] == 1442206485)
            {
                // Each branch from here until the next shared triple has four words of its own.
                // The only way to confirm that a new identifier is absent is to search the chain
                // for all four words.
                return "ID_EQUIP_LEM_ANALYST3Q";
            }
            else if (valueGUID[0] == 1199491899 && valueGUID[1] == 1226150271 && valueGUID[2] == -1029269073 && valueGUID[3] == 1686618522)
            {
                return "ID_EQUIP_LEM_ANALYST1Q";
            }
            else if (valueGUID[0] == -1736913749 && valueGUID[1] == 1286383682 && valueGUID[2] == 1198329749 && valueGUID[3] == -536913119)
            {
                return "ID_EQUIP_LEM_ANALYST2050";
            }
            else if (valueGUID[0] == 824471970 && valueGUID[1] == 1226618246 && valueGUID[2] == 97147525 && valueGUID[3] == 545167941)
            {
                return "ID_EQUIP_LEM_ANALYST2060";
            }
            else if (valueGUID[0] == -2075527495 && valueGUID[1] == 1084690676 && valueGUID[2] == 868139937 && valueGUID[3] == 578075022)
            {
                return "ID_EQUIP_LEM_MIDGET200";
            }
            else if (valueGUID[0] == -732459679 && valueGUID[1] == 1108926251 && valueGUID[2] == -245452377 && valueGUID[3] == -91898967)
            {
                return "ID_EQUIP_LEM_MBX300";
            }
            else if (valueGUID[0] == 471119226 && valueGUID[1] == 1207679525 && valueGUID[2] == -446694776 && valueGUID[3] == 1788791246)
            {
                return "ID_EQUIP_LEM_MBX800";
            }
            else if (valueGUID[0] == 524081787 && valueGUID[1] == 1076899041 && valueGUID[2] == -723283805 && valueGUID[3] == -770353508)
            {
                return "ID_EQUIP_LEM_MBX601";
            }
            else if (valueGUID[0] == 1242920790 && valueGUID[1] == 1115373898 && valueGUID[2] == 1985295001 && valueGUID[3] == 133682446)
            {
                return "ID_EQUIP_LEM_MBX602";
            }
            else if (valueGUID[0] == -139171973 && valueGUID[1] == 1169535607 && valueGUID[2] == -1285574998 && valueGUID[3] == -1867300461)
            {
                return "ID_EQUIP_LEM_MBX603";
            }
            else if (valueGUID[0] == 1073758822 && valueGUID[1] == 1234282872 && valueGUID[2] == -842934626 && valueGUID[3] == -178581645)
            {
                return "ID_EQUIP_LEM_MBX686";
            }
            else if (valueGUID[0] == -1693581923 && valueGUID[1] == 1100862697 && valueGUID[2] == -826208070 && valueGUID[3] == -1819291674)
            {
                return "ID_EQUIP_LEM_PERMA701";
            }
            else if (valueGUID[0] == 2136826540 && valueGUID[1] == 1074765739 && valueGUID[2] == -202368331 && valueGUID[3] == -1430970476)
            {
                return "ID_EQUIP_LEM_PERMA702";
            }
            else if (valueGUID[0] == -664802660 && valueGUID[1] == 1173034197 && valueGUID[2] == 970989443 && valueGUID[3] == -668268173)
            {
                return "ID_EQUIP_LEM_PERMA705";
            }
            else if (valueGUID[0] == 383171580 && valueGUID[1] == 1290799962 && valueGUID[2] == -1555509375 && valueGUID[3] == 1342135824)
            {
                return "ID_EQUIP_LEM_PERMA706";
            }
            else if (valueGUID[0] == -533197230 && valueGUID[1] == 1134608901 && valueGUID[2] == -76090209 && valueGUID[3] == 929003222)
            {
                return "ID_EQUIP_LEM_QWAVEMICRO";
            }
            else if (valueGUID[0] == 375329885 && valueGUID[1] == 1167167683 && valueGUID[2] == -1322018155 && valueGUID[3] == -1950362623)
            {
                return "ID_EQUIP_LEM_QWAVENOMAD";
            }
            else if (valueGUID[0] == 1368968889 && valueGUID[1] == 1134316366 && valueGUID[2] == -1943945055 && valueGUID[3] == -1670759018)
            {
                return "ID_EQUIP_LEM_QWAVELIGHT";
            }
            else if (valueGUID[0] == 1738811949 && valueGUID[1] == 1109571633 && valueGUID[2] == -36348288 && valueGUID[3] == 1178263019)
            {
                return "ID_EQUIP_LEM_QWAVETWIN";
            }
            else if (valueGUID[0] == 604094280 && valueGUID[1] == 1189911986 && valueGUID[2] == -312615252 && valueGUID[3] == 1323640286)
            {
                return "ID_EQUIP_LEM_QWAVEPOWER_DISTRIBUTION";
            }
            else if (valueGUID[0] == 1801493033 && valueGUID[1] == 1293699684 && valueGUID[2] == -271916122 && valueGUID[3] == -1604912492)
            {
                return "ID_EQUIP_LEM_QWAVEPREMIUM";
            }
            else if (valueGUID[0] == -733860117 && valueGUID[1] == 1269412301 && valueGUID[2] == 341690535 && valueGUID[3] == 403043357)
            {
                return "ID_EQUIP_LEM_QWAVEPOWER_TRANSPORT";
            }
            else if (valueGUID[0] == -1673115590 && valueGUID[1] == 1298551838 && valueGUID[2] == 1140396188 && valueGUID[3] == -1976238933)
            {
                return "ID_EQUIP_LEM_TOPASLT";
            }
            else if (valueGUID[0] == 1167820308 && valueGUID[1] == 1224435492 && valueGUID[2] == 1240585397 && valueGUID[3] == -178123539)
            {
                return "ID_EQUIP_LEM_TOPAS1000";
            }
            else if (valueGUID[0] == 2064728203 && valueGUID[1] == 1081908524 && valueGUID[2] == 1149871492 && valueGUID[3] == -119793662)
            {
                return "ID_EQUIP_LEM_TOPAS1019";
            }
            else if (valueGUID[0] == -773916803 && valueGUID[1] == 1213110543 && valueGUID[2] == -1829280095 && valueGUID[3] == 1269198865)
            {
                return "ID_EQUIP_LEM_TOPAS1020";
            }
            else if (valueGUID[0] == -741597726 && valueGUID[1] == 1265528427 && valueGUID[2] == -703557459 && valueGUID[3] == -1567662248)
            {
                return "ID_EQUIP_LEM_TOPAS1040";
            }
            else if (valueGUID[0] == -1492241743 && valueGUID[1] == 1162030874 && valueGUID[2] == -1535605594 && valueGUID[3] == -1154171211)
            {
                return "ID_EQUIP_LEM_BEN5000";
            }
            else if (valueGUID[0] == 94683573 && valueGUID[1] == 1206281857 && valueGUID[2] == -1584569185 && valueGUID[3] == 854383397)
            {
                return "ID_EQUIP_LEM_BEN6000";
            }
            else if (valueGUID[0] == -462847531 && valueGUID[1] == 1210216589 && valueGUID[2] == -1224889705 && valueGUID[3] == -231064585)
            {
                return "ID_EQUIP_LEM_EWAVE";
            }
            else if (valueGUID[0] == -725579428 && valueGUID[1] == 1233255752 && valueGUID[2] == 1889434777 && valueGUID[3] == 117116632)
            {
                return "ID_EQUIP_LEM_EWON4000";
            }
            else if (valueGUID[0] == 1965584862 && valueGUID[1] == 1296303491 && valueGUID[2] == -87707991 && valueGUID[3] == -1404829220)
            {
                // Five branches starting here have individual words that differ from the shared
                // triple at -489009021 and -489009020 above; the word sets, not the returned
                // prefix, decide which branch is reached.
                return "ID_EQUIP_WPT_5510";
            }
            else if (valueGUID[0] == 192074377 && valueGUID[1] == 1085830725 && valueGUID[2] == -826052972 && valueGUID[3] == 936188751)
            {
                return "ID_EQUIP_WPT_5520";
            }
            else if (valueGUID[0] == -1886852450 && valueGUID[1] == 1164513287 && valueGUID[2] == 1869957035 && valueGUID[3] == -316462551)
            {
                return "ID_EQUIP_WPT_5530T";
            }
            else if (valueGUID[0] == 1608106239 && valueGUID[1] == 1102398514 && valueGUID[2] == 848993946 && valueGUID[3] == 99626170)
            {
                return "ID_EQUIP_WPT_5560";
            }
            else if (valueGUID[0] == 677500362 && valueGUID[1] == 1246831532 && valueGUID[2] == -1924554587 && valueGUID[3] == -584704602)
            {
                return "ID_EQUIP_WPT_5590";
            }
            else if (valueGUID[0] == -986807200 && valueGUID[1] == 1327126708 && valueGUID[2] == -899061372 && valueGUID[3] == -241176769)
            {
                return "ID_EQUIP_ETK_NODECENTER";
            }
            else if (valueGUID[0] == 148470433 && valueGUID[1] == 299243289 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Elements 2 and 3 (1162130340, 21587) are shared with many vendor, equipment and
                // ID_QC_ branches. Element 1 299243289 is what separates this one.
                return "ID_EQUIP_WPT_DRANVIEW";
            }
            else if (valueGUID[0] == 793126460 && valueGUID[1] == 1192727212 && valueGUID[2] == 396757130 && valueGUID[3] == 301396861)
            {
                return "ID_EQUIP_ADVANTECH_ADAM5017";
            }
            else if (valueGUID[0] == -869453241 && valueGUID[1] == 1303838309 && valueGUID[2] == 173016706 && valueGUID[3] == -1306847965)
            {
                return "ID_EQUIP_ADVANTECH_ADAM5018";
            }
            else if (valueGUID[0] == 1815590460 && valueGUID[1] == 1267066736 && valueGUID[2] == 960967357 && valueGUID[3] == 1184426966)
            {
                return "ID_EQUIP_ADVANTECH_ADAM5080";
            }
            else if (valueGUID[0] == -383377922 && valueGUID[1] == 1206074692 && valueGUID[2] == 154875564 && valueGUID[3] == -628315521)
            {
                return "ID_EQUIP_ADVANTECH_ADAM5052";
            }
            else if (valueGUID[0] == -1844312467 && valueGUID[1] == 1199499877 && valueGUID[2] == -1595632193 && valueGUID[3] == -836408058)
            {
                return "ID_EQUIP_ADVANTECH_ADAM4050";
            }
            else if (valueGUID[0] == -601245633 && valueGUID[1] == 1291042494 && valueGUID[2] == -603915341 && valueGUID[3] == -647142813)
            {
                return "ID_EQUIP_ADVANTECH_ADAM4053";
            }
            else if (valueGUID[0] == 1694253766 && valueGUID[1] == 1177762960 && valueGUID[2] == 1613553561 && valueGUID[3] == 1917526360)
            {
                return "ID_EQUIP_ADVANTECH_ADAM4080";
            }
            else if (valueGUID[0] == -917462301 && valueGUID[1] == 1141668405 && valueGUID[2] == -161259386 && valueGUID[3] == 421893905)
            {
                return "ID_EQUIP_ADVANTECH_ADAM5050";
            }
            else if (valueGUID[0] == -923196620 && valueGUID[1] == 1213638299 && valueGUID[2] == 619467698 && valueGUID[3] == -700984975)
            {
                return "ID_EQUIP_ADVANTECH_ADAM5051";
            }
            else if (valueGUID[0] == -197653920 && valueGUID[1] == 299265821 && valueGUID[2] == 536916892 && valueGUID[3] == 994382048)
            {
                // Element 0 -197653920 reuses the vendor triple whose element 0 is -135664784.
                // Equal trailing words do not need nearby element 0 values.
                return "ID_EQUIP_ELCOM_BK550";
            }
            else if (valueGUID[0] == -424339659 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -424339659 down to -424339656 over these four branches extends the
                // contiguous 298841927 range by four values.
                return "ID_INSTR_TYPE_SCOPE";
            }
            else if (valueGUID[0] == -424339658 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_INSTR_TYPE_FR";
            }
            else if (valueGUID[0] == -424339657 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_INSTR_TYPE_PQM";
            }
            else if (valueGUID[0] == -424339656 && valueGUID[1] == 298841927 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_INSTR_TYPE_VR";
            }
            else if (valueGUID[0] == -963581839 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -963581839 with element 1 298841941 sits inside the
                // -963581856-to-963581838 span shared with tag and ID_SERIES_VALUE_TYPE_ branches.
                return "ID_INSTR_TYPE_SA";
            }
            else if (valueGUID[0] == 1744220032 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1744220032 with element 1 298841939 begins a family running through
                // the ID_QT_, ID_DISTURB_ and ID_SERIES_VALUE_TYPE_ branches up to 1744220063.
                return "ID_QT_WAVEFORM";
            }
            else if (valueGUID[0] == 1744220034 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1744220034 is tested before 1744220033 in the next branch. No two
                // branches share a tuple, so this ordering has no effect on results.
                return "ID_QT_VALUELOG";
            }
            else if (valueGUID[0] == 1744220033 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_PHASOR";
            }
            else if (valueGUID[0] == 1744220037 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_RESPONSE";
            }
            else if (valueGUID[0] == 1744220035 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_FLASH";
            }
            else if (valueGUID[0] == 1744220039 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Values 1744220036 and 1744220038 in this family have no branch. For example,
                // {1744220036, 298841939, -2147448419, -1552929081} returns the empty string.
                return "ID_QT_HISTOGRAM";
            }
            else if (valueGUID[0] == 1744220040 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_HISTOGRAM3D";
            }
            else if (valueGUID[0] == 1744220041 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_CPF";
            }
            else if (valueGUID[0] == 1744220042 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_XY";
            }
            else if (valueGUID[0] == 1744220043 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_MAGDUR";
            }
            else if (valueGUID[0] == 1744220044 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_XYZ";
            }
            else if (valueGUID[0] == 1744220045 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_MAGDURTIME";
            }
            else if (valueGUID[0] == 1744220046 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_QT_MAGDURCOUNT";
            }
            else if (valueGUID[0] == 1744220047 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // The ID_DISTURB_ names continue the 1744220032 family at 1744220047 and
                // 1744220048, the same element 1 as the ID_QT_ branches above.
                return "ID_DISTURB_1159_NONE";
            }
            else if (valueGUID[0] == 1744220048 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_DISTURB_1159_TRANSIENT";
            }
            else if (valueGUID[0] == -581505184 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                // Element 0 -581505184 opens a triple (299007709, 1610615475, -1814984297) used
                // down to -581505161 and once more at -581505154. -581505182 has no branch, so
                // {-581505182, 299007709, 1610615475, -1814984297} yields the empty string.
                return "ID_DISTURB_1159_TRANSIENT_IMPULSIVE";
            }
            else if (valueGUID[0] == -581505183 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_TRANSIENT_IMPULSIVE_NANO";
            }
            else if (valueGUID[0] == -581505181 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_TRANSIENT_IMPULSIVE_MICRO";
            }
            else if (valueGUID[0] == -581505180 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_TRANSIENT_IMPULSIVE_MILLI";
            }
            else if (valueGUID[0] == -581505179 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_TRANSIENT_OSCILLATORY";
            }
            else if (valueGUID[0] == -581505178 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_TRANSIENT_OSCILLATORY_LOWFREQ";
            }
            else if (valueGUID[0] == -581505177 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_TRANSIENT_OSCILLATORY_MEDFREQ";
            }
            else if (valueGUID[0] == -581505176 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_TRANSIENT_OSCILLATORY_HIGHFREQ";
            }
            else if (valueGUID[0] == 1744220049 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1744220049 returns to the 298841939 family between two stretches of
                // the -5815051xx triple.
                return "ID_DISTURB_1159_SHORTDUR";
            }
            else if (valueGUID[0] == -581505175 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                // Element 0 -581505175 through -581505165 run in steps of one over this branch and
                // the following ones, except where a 298841939-family branch is interleaved.
                return "ID_DISTURB_1159_SHORTDUR_INSTANT";
            }
            else if (valueGUID[0] == -581505174 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_INSTANT_SAG";
            }
            else if (valueGUID[0] == -581505173 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_INSTANT_SWELL";
            }
            else if (valueGUID[0] == -581505172 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_MOMENT";
            }
            else if (valueGUID[0] == -581505171 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_MOMENT_INTERRUPT";
            }
            else if (valueGUID[0] == -581505170 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_MOMENT_SAG";
            }
            else if (valueGUID[0] == -581505169 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_MOMENT_SWELL";
            }
            else if (valueGUID[0] == -581505168 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_TEMP";
            }
            else if (valueGUID[0] == -581505167 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_TEMP_INTERRUPT";
            }
            else if (valueGUID[0] == -581505166 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_TEMP_SAG";
            }
            else if (valueGUID[0] == -581505165 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_SHORTDUR_TEMP_SWELL";
            }
            else if (valueGUID[0] == 1744220050 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_DISTURB_1159_intDUR";
            }
            else if (valueGUID[0] == -581505164 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_intDUR_INTERRUPT";
            }
            else if (valueGUID[0] == -581505163 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_intDUR_SAG";
            }
            else if (valueGUID[0] == -581505162 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_intDUR_SWELL";
            }
            else if (valueGUID[0] == -581505161 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                // Element 0 -581505161 is the last consecutive member of the -5815051xx triple.
                return "ID_DISTURB_1159_IMBALANCE";
            }
            else if (valueGUID[0] == -581505154 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                // Element 0 -581505154 skips -581505160 to -581505155. -581505160 to -581505158
                // come two branches further on, and -581505157 to -581505155 are not used.
                return "ID_DISTURB_1159_POWERFREQVARIATION";
            }
            else if (valueGUID[0] == 1744220051 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1744220051 and 1744220052 (next branch) continue the 298841939 family
                // in order.
                return "ID_DISTURB_1159_VOLTAGEFLUCTUATION";
            }
            else if (valueGUID[0] == 1744220052 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_DISTURB_1159_WAVEDISTORT";
            }
            else if (valueGUID[0] == -581505160 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                // Element 0 -581505160, -581505159 and -581505158 over this branch and the next
                // two complete the -5815051xx values.
                return "ID_DISTURB_1159_WAVEDISTORT_DCOFFSET";
            }
            else if (valueGUID[0] == -581505159 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_WAVEDISTORT_HARMONIC";
            }
            else if (valueGUID[0] == -581505158 && valueGUID[1] == 299007709 && valueGUID[2] == 1610615475 && valueGUID[3] == -1814984297)
            {
                return "ID_DISTURB_1159_WAVEDISTORT_INTERHARMONIC";
            }
            else if (valueGUID[0] == 1744220053 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1744220053 and 1744220054 finish the ID_DISTURB_ part of the 298841939
                // family.
                return "ID_DISTURB_1159_WAVEDISTORT_NOTCHING";
            }
            else if (valueGUID[0] == 1744220054 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_DISTURB_1159_WAVEDISTORT_NOISE";
            }
            else if (valueGUID[0] == 1744220055 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // The ID_SERIES_VALUE_TYPE_ names resume the 298841939 family at 1744220055;
                // 1744220056 to 1744220059 follow over the next branches.
                return "ID_SERIES_VALUE_TYPE_VAL";
            }
            else if (valueGUID[0] == -963581854 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -963581854 uses element 1 298841941. Across this group, the
                // ID_INSTR_TYPE_ branch and one tag branch, element 0 covers every value from
                // -963581856 to -963581838.
                return "ID_SERIES_VALUE_TYPE_TIME";
            }
            else if (valueGUID[0] == 1744220056 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_MIN";
            }
            else if (valueGUID[0] == 1744220057 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_MAX";
            }
            else if (valueGUID[0] == 1744220058 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_AVG";
            }
            else if (valueGUID[0] == 1744220059 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_INST";
            }
            else if (valueGUID[0] == 1031303069 && valueGUID[1] == 298841966 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1031303069 belongs to the 298841966 family otherwise used by tag
                // branches.
                return "ID_SERIES_VALUE_TYPE_PHASEANGLE";
            }
            else if (valueGUID[0] == -596237504 && valueGUID[1] == 298990678 && valueGUID[2] == 1610630318 && valueGUID[3] == 673593864)
            {
                // This triple (298990678, 1610630318, 673593864) shares element 3 with the
                // 298986448 and 298955857 triples elsewhere. Agreement in element 3 alone never
                // produces a match.
                return "ID_SERIES_VALUE_TYPE_PHASEANGLE_MIN";
            }
            else if (valueGUID[0] == -596237503 && valueGUID[1] == 298990678 && valueGUID[2] == 1610630318 && valueGUID[3] == 673593864)
            {
                return "ID_SERIES_VALUE_TYPE_PHASEANGLE_MAX";
            }
            else if (valueGUID[0] == -596237502 && valueGUID[1] == 298990678 && valueGUID[2] == 1610630318 && valueGUID[3] == 673593864)
            {
                return "ID_SERIES_VALUE_TYPE_PHASEANGLE_AVG";
            }
            else if (valueGUID[0] == -947757856 && valueGUID[1] == 299076302 && valueGUID[2] == 1342189497 && valueGUID[3] == 1293888474)
            {
                // Elements 2 and 3 (1342189497, 1293888474) equal those of a tag branch whose
                // element 1 is 299073595. Element 1 299076302 separates this one.
                return "ID_SERIES_VALUE_TYPE_AREA";
            }
            else if (valueGUID[0] == -963581852 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_LATITUDE";
            }
            else if (valueGUID[0] == -963581853 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_DURATION";
            }
            else if (valueGUID[0] == -963581851 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_intITUDE";
            }
            else if (valueGUID[0] == -963581850 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_POLARITY";
            }
            else if (valueGUID[0] == -963581849 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_ELLIPSE";
            }
            else if (valueGUID[0] == -963581847 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -963581847 up to -963581840 in steps of one over this branch and the
                // next seven, all with element 1 298841941.
                return "ID_SERIES_VALUE_TYPE_BINID";
            }
            else if (valueGUID[0] == -963581846 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_BINHIGH";
            }
            else if (valueGUID[0] == -963581845 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_BINLOW";
            }
            else if (valueGUID[0] == -963581844 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_XBINHIGH";
            }
            else if (valueGUID[0] == -963581843 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_XBINLOW";
            }
            else if (valueGUID[0] == -963581842 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_YBINHIGH";
            }
            else if (valueGUID[0] == -963581841 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_YBINLOW";
            }
            else if (valueGUID[0] == -963581840 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_COUNT";
            }
            else if (valueGUID[0] == 1399439968 && valueGUID[1] == 299025223 && valueGUID[2] == 268451730 && valueGUID[3] == -1316738229)
            {
                // This branch's triple (299025223, 268451730, -1316738229) is not shared with the
                // branches around it.
                return "ID_SERIES_VALUE_TYPE_TRANSITION";
            }
            else if (valueGUID[0] == 1734593649 && valueGUID[1] == 299112406 && valueGUID[2] == 536878239 && valueGUID[3] == 599253112)
            {
                // Element 3 599253112 here also ends two ID_QC_ tuples, but their element 2 is
                // 536882335, not 536878239.
                return "ID_SERIES_VALUE_TYPE_PROB";
            }
            else if (valueGUID[0] == 1927817792 && valueGUID[1] == 299185004 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1927817792 with element 1 299185004; 1927817793 to 1927817796 go to
                // ID_QC_ branches later.
                return "ID_SERIES_VALUE_TYPE_INTERVAL";
            }
            else if (valueGUID[0] == -1205117822 && valueGUID[1] == 299193799 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 -1205117822 in a triple shared with -1205117824, -1205117823 and
                // -1205117821 in later ID_QC_ branches.
                return "ID_SERIES_VALUE_TYPE_STATUS";
            }
            else if (valueGUID[0] == 1744220060 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 1744220060 to 1744220063 over this branch and the next three are the
                // highest values of the 298841939 family.
                return "ID_SERIES_VALUE_TYPE_P1";
            }
            else if (valueGUID[0] == 1744220061 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_P5";
            }
            else if (valueGUID[0] == 1744220062 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_P10";
            }
            else if (valueGUID[0] == 1744220063 && valueGUID[1] == 298841939 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_P90";
            }
            else if (valueGUID[0] == -963581856 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                // Element 0 -963581856 and -963581855 (next branch) are the two lowest values of
                // the 298841941 span.
                return "ID_SERIES_VALUE_TYPE_P95";
            }
            else if (valueGUID[0] == -963581855 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_P99";
            }
            else if (valueGUID[0] == -963581848 && valueGUID[1] == 298841941 && valueGUID[2] == -2147448419 && valueGUID[3] == -1552929081)
            {
                return "ID_SERIES_VALUE_TYPE_FREQUENCY";
            }
            else if (valueGUID[0] == -1498211617 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                // The ID_QC_ branches begin. Those with element 1 298955857 use every element 0
                // from -1498211632 to -1498211604, but spread out of order through this group, so
                // finding a value means scanning the whole group.
                return "ID_QC_NONE";
            }
            else if (valueGUID[0] == -1498211619 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_INSTANTANEOUS";
            }
            else if (valueGUID[0] == -1498211607 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_SPECTRA";
            }
            else if (valueGUID[0] == -1498211614 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_PEAK";
            }
            else if (valueGUID[0] == -1498211611 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_RMS";
            }
            else if (valueGUID[0] == -1498211620 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                // Element 0 -1498211620 here, while -1498211619 was tested three branches above.
                // Adjacent values can sit anywhere in the group.
                return "ID_QC_HRMS";
            }
            else if (valueGUID[0] == 133130415 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                // Element 0 133130415 with element 1 299016181 is the top of a
                // 133130400-to-133130415 set whose other members come later.
                return "ID_QC_FREQUENCY";
            }
            else if (valueGUID[0] == -1498211604 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_TOTAL_THD";
            }
            else if (valueGUID[0] == -1498211628 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_EVEN_THD";
            }
            else if (valueGUID[0] == -1498211616 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_ODD_THD";
            }
            else if (valueGUID[0] == -1498211630 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_CREST_FACTOR";
            }
            else if (valueGUID[0] == -1498211621 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_FORM_FACTOR";
            }
            else if (valueGUID[0] == -1498211632 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_ARITH_SUM";
            }
            else if (valueGUID[0] == -1498211609 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_S0S1";
            }
            else if (valueGUID[0] == -1498211608 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_S2S1";
            }
            else if (valueGUID[0] == -1498211606 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_SPOS";
            }
            else if (valueGUID[0] == -686142575 && valueGUID[1] == 299121810 && valueGUID[2] == 536882335 && valueGUID[3] == 599253112)
            {
                // Element 0 -686142575 and -686142574 (next branch) share a triple used only by
                // these two.
                return "ID_QC_SNEG";
            }
            else if (valueGUID[0] == -686142574 && valueGUID[1] == 299121810 && valueGUID[2] == 536882335 && valueGUID[3] == 599253112)
            {
                return "ID_QC_SZERO";
            }
            else if (valueGUID[0] == -1498211631 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_AVG_IMBAL";
            }
            else if (valueGUID[0] == -204335392 && valueGUID[1] == 299182757 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 -204335392 opens a triple (299182757, 1162130340, 21587) covering
                // -204335392 to -204335385 across this and later branches.
                return "ID_QC_TOTAL_THD_RMS";
            }
            else if (valueGUID[0] == -204335391 && valueGUID[1] == 299182757 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_ODD_THD_RMS";
            }
            else if (valueGUID[0] == -204335390 && valueGUID[1] == 299182757 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_EVEN_THD_RMS";
            }
            else if (valueGUID[0] == -204335389 && valueGUID[1] == 299182757 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_TID";
            }
            else if (valueGUID[0] == -204335388 && valueGUID[1] == 299182757 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_TID_RMS";
            }
            else if (valueGUID[0] == -204335387 && valueGUID[1] == 299182757 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_IHRMS";
            }
            else if (valueGUID[0] == 1404988328 && valueGUID[1] == 1163593609 && valueGUID[2] == 316315034 && valueGUID[3] == -1478655098)
            {
                // This branch and the next carry words that match no run used elsewhere and are
                // reached only by their exact tuples.
                return "ID_QC_SPECTRA_HGROUP";
            }
            else if (valueGUID[0] == 1582424070 && valueGUID[1] == 1281268885 && valueGUID[2] == -1468231801 && valueGUID[3] == 237636988)
            {
                return "ID_QC_SPECTRA_IGROUP";
            }
            else if (valueGUID[0] == -1498211605 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_TIF";
            }
            else if (valueGUID[0] == -1498211626 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                // Element 0 -1498211626 starts a stretch of the 298955857 triple where values
                // -1498211627 to -1498211622 appear in mixed order.
                return "ID_QC_FLKR_MAG_AVG";
            }
            else if (valueGUID[0] == -1498211624 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_FLKR_MAX_DVV";
            }
            else if (valueGUID[0] == -1498211627 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_FLKR_FREQ_MAX";
            }
            else if (valueGUID[0] == -1498211625 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_FLKR_MAG_MAX";
            }
            else if (valueGUID[0] == -1498211622 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_FLKR_WGT_AVG";
            }
            else if (valueGUID[0] == -1498211623 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_FLKR_SPECTRUM";
            }
            else if (valueGUID[0] == 1364980512 && valueGUID[1] == 299135434 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1364980512 and 1364980513 (next branch) share a triple used only by
                // these two.
                return "ID_QC_FLKR_PST";
            }
            else if (valueGUID[0] == 1364980513 && valueGUID[1] == 299135434 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_FLKR_PLT";
            }
            else if (valueGUID[0] == -204335386 && valueGUID[1] == 299182757 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_TIF_RMS";
            }
            else if (valueGUID[0] == 576187397 && valueGUID[1] == 1191773930 && valueGUID[2] == 801460 && valueGUID[3] == 1247104339)
            {
                // Element 2 here is the comparatively small 801460. Magnitude plays no part in the
                // tests; it is compared exactly like every other word.
                return "ID_QC_FLKR_PLTSLIDE";
            }
            else if (valueGUID[0] == 1298743020 && valueGUID[1] == 1160863005 && valueGUID[2] == 997800601 && valueGUID[3] == 1036408403)
            {
                return "ID_QC_FLKR_PILPF";
            }
            else if (valueGUID[0] == 309192220 && valueGUID[1] == 1293313681 && valueGUID[2] == 1212604303 && valueGUID[3] == -1807300053)
            {
                return "ID_QC_FLKR_PIMAX";
            }
            else if (valueGUID[0] == -530205151 && valueGUID[1] == 1167654875 && valueGUID[2] == 156053651 && valueGUID[3] == -1232586443)
            {
                return "ID_QC_FLKR_PIROOT";
            }
            else if (valueGUID[0] == 2098328195 && valueGUID[1] == 1314397415 && valueGUID[2] == 75100298 && valueGUID[3] == -1481075833)
            {
                return "ID_QC_FLKR_PIROOTLPF";
            }
            else if (valueGUID[0] == -1498211618 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                // Element 0 -1498211618 fills one more slot of the -1498211632-to-1498211604
                // range.
                return "ID_QC_IT";
            }
            else if (valueGUID[0] == 133130400 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                // Element 0 133130400 is the bottom of the 133130400-to-133130415 set; 133130401
                // to 133130405 follow a few branches below.
                return "ID_QC_RMS_DEMAND";
            }
            else if (valueGUID[0] == -2021209584 && valueGUID[1] == 299077907 && valueGUID[2] == 1342189753 && valueGUID[3] == 1293888474)
            {
                // Element 0 -2021209584 and -2021209583 (next branch) share a triple used only by
                // this pair.
                return "ID_QC_ANSI_TDF";
            }
            else if (valueGUID[0] == -2021209583 && valueGUID[1] == 299077907 && valueGUID[2] == 1342189753 && valueGUID[3] == 1293888474)
            {
                return "ID_QC_K_FACTOR";
            }
            else if (valueGUID[0] == -204335385 && valueGUID[1] == 299182757 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 -204335385 is the last of the -204335392 set.
                return "ID_QC_TDD";
            }
            else if (valueGUID[0] == 1927817796 && valueGUID[1] == 299185004 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1927817796 belongs to the 299185004 triple. 1927817795 down to
                // 1927817793 appear further on in descending order.
                return "ID_QC_RMS_PEAK_DEMAND";
            }
            else if (valueGUID[0] == -1498211615 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                // These five branches take element 0 -1498211615, -1498211612, -1498211610,
                // -1498211613 and -1498211629, scattered through the 298955857 range.
                return "ID_QC_P";
            }
            else if (valueGUID[0] == -1498211612 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_Q";
            }
            else if (valueGUID[0] == -1498211610 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_S";
            }
            else if (valueGUID[0] == -1498211613 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_PF";
            }
            else if (valueGUID[0] == -1498211629 && valueGUID[1] == 298955857 && valueGUID[2] == 1610618798 && valueGUID[3] == 673593864)
            {
                return "ID_QC_DF";
            }
            else if (valueGUID[0] == 133130401 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                // Element 0 133130401 to 133130405 run in order over this branch and the next
                // four.
                return "ID_QC_P_DEMAND";
            }
            else if (valueGUID[0] == 133130402 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_Q_DEMAND";
            }
            else if (valueGUID[0] == 133130403 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_S_DEMAND";
            }
            else if (valueGUID[0] == 133130404 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_DF_DEMAND";
            }
            else if (valueGUID[0] == 133130405 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_PF_DEMAND";
            }
            else if (valueGUID[0] == 1731003141 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1731003141 opens a stretch of the 299137040 triple that covers
                // 1731003136 to 1731003160 across this group. 1731003138 and 1731003148 have no
                // branch, so, for example, {1731003148, 299137040, 1162130340, 21587} returns the
                // empty string.
                return "ID_QC_P_PRED_DEMAND";
            }
            else if (valueGUID[0] == 1731003142 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_PRED_DEMAND";
            }
            else if (valueGUID[0] == 1731003143 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_PRED_DEMAND";
            }
            else if (valueGUID[0] == 1731003146 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1731003146 and 1731003147 (next branch) are tested before 1731003144
                // and 1731003145, which come a few branches later.
                return "ID_QC_P_CO_Q_DEMAND";
            }
            else if (valueGUID[0] == 1731003147 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_P_CO_S_DEMAND";
            }
            else if (valueGUID[0] == 1731003149 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_CO_P_DEMAND";
            }
            else if (valueGUID[0] == 1731003150 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_CO_S_DEMAND";
            }
            else if (valueGUID[0] == 133130413 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                // Element 0 133130413 and 133130414 (next branch) come from the 299016181 set,
                // placed among 299137040 branches.
                return "ID_QC_DF_CO_S_DEMAND";
            }
            else if (valueGUID[0] == 133130414 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_PF_CO_S_DEMAND";
            }
            else if (valueGUID[0] == 1731003144 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_PF_CO_P_DEMAND";
            }
            else if (valueGUID[0] == 1731003145 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_PF_CO_Q_DEMAND";
            }
            else if (valueGUID[0] == 1731003151 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1731003151 to 1731003154 run in order here; 1731003155 is held back
                // for a branch much lower down.
                return "ID_QC_ANGLE_FUND";
            }
            else if (valueGUID[0] == 1731003152 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_FUND";
            }
            else if (valueGUID[0] == 1731003153 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_PF_VECTOR";
            }
            else if (valueGUID[0] == 1731003154 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_DF_VECTOR";
            }
            else if (valueGUID[0] == 1731003156 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_VECTOR";
            }
            else if (valueGUID[0] == 1731003157 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_VECTOR_FUND";
            }
            else if (valueGUID[0] == 1731003158 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_FUND";
            }
            else if (valueGUID[0] == 1731003159 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_CO_P_DEMAND";
            }
            else if (valueGUID[0] == 1731003160 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_CO_Q_DEMAND";
            }
            else if (valueGUID[0] == 473561856 && valueGUID[1] == 299148970 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 473561856 to 473561859 over this branch and the next three share a
                // triple used only by these four.
                return "ID_QC_PF_ARITH";
            }
            else if (valueGUID[0] == 473561857 && valueGUID[1] == 299148970 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_DF_ARITH";
            }
            else if (valueGUID[0] == 473561858 && valueGUID[1] == 299148970 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_ARITH";
            }
            else if (valueGUID[0] == 473561859 && valueGUID[1] == 299148970 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_ARITH_FUND";
            }
            else if (valueGUID[0] == 1927817795 && valueGUID[1] == 299185004 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1927817795, 1927817794 and 1927817793 descend over this branch and the
                // next two.
                return "ID_QC_S_PEAK_DEMAND";
            }
            else if (valueGUID[0] == 1927817794 && valueGUID[1] == 299185004 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_PEAK_DEMAND";
            }
            else if (valueGUID[0] == 1927817793 && valueGUID[1] == 299185004 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_P_PEAK_DEMAND";
            }
            else if (valueGUID[0] == -1205117824 && valueGUID[1] == 299193799 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 -1205117824 and -1205117823 (next branch) reuse the triple of the
                // -1205117822 branch tested above.
                return "ID_QC_P_HARMONIC";
            }
            else if (valueGUID[0] == -1205117823 && valueGUID[1] == 299193799 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_P_HARMONIC_UNSIGNED";
            }
            else if (valueGUID[0] == 484287605 && valueGUID[1] == 1121459899 && valueGUID[2] == 466651008 && valueGUID[3] == -1745200117)
            {
                // This branch's four words belong to no shared triple.
                return "ID_QC_P_FUND";
            }
            else if (valueGUID[0] == 133130406 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                // Element 0 133130406 to 133130412 continue the 299016181 set, interleaved with
                // 299137040 branches.
                return "ID_QC_P_INTG";
            }
            else if (valueGUID[0] == 133130407 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_P_INTG_POS";
            }
            else if (valueGUID[0] == 1731003136 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1731003136 is the lowest value of the 299137040 stretch, placed here
                // rather than at its start.
                return "ID_QC_P_INTG_POS_FUND";
            }
            else if (valueGUID[0] == 133130408 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_P_INTG_NEG";
            }
            else if (valueGUID[0] == 1731003137 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_P_INTG_NEG_FUND";
            }
            else if (valueGUID[0] == 133130409 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_Q_INTG";
            }
            else if (valueGUID[0] == 133130410 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_Q_INTG_POS";
            }
            else if (valueGUID[0] == 1731003139 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_INTG_POS_FUND";
            }
            else if (valueGUID[0] == 1731003140 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1731003140 is tested before 133130411 in the next branch; the two use
                // different triples, so their order is irrelevant.
                return "ID_QC_Q_INTG_NEG_FUND";
            }
            else if (valueGUID[0] == 133130411 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_Q_INTG_NEG";
            }
            else if (valueGUID[0] == 133130412 && valueGUID[1] == 299016181 && valueGUID[2] == 1610615731 && valueGUID[3] == -2089700600)
            {
                return "ID_QC_S_INTG";
            }
            else if (valueGUID[0] == 1731003155 && valueGUID[1] == 299137040 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_INTG_FUND";
            }
            else if (valueGUID[0] == -258430560 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 -258430560 begins a triple (299187940, 1162130340, 21587) whose values
                // run unbroken to -258430549 over the following branches.
                return "ID_QC_P_IVL_INTG";
            }
            else if (valueGUID[0] == -258430559 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_P_IVL_INTG_POS";
            }
            else if (valueGUID[0] == -258430558 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_P_IVL_INTG_POS_FUND";
            }
            else if (valueGUID[0] == -258430557 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_P_IVL_INTG_NEG";
            }
            else if (valueGUID[0] == -258430556 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_P_IVL_INTG_NEG_FUND";
            }
            else if (valueGUID[0] == -258430555 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_IVL_INTG";
            }
            else if (valueGUID[0] == -258430554 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_IVL_INTG_POS";
            }
            else if (valueGUID[0] == -258430553 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_IVL_INTG_POS_FUND";
            }
            else if (valueGUID[0] == -258430552 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 -258430552 comes before -258430551 in the next branch, keeping the run
                // consecutive.
                return "ID_QC_Q_IVL_INTG_NEG_FUND";
            }
            else if (valueGUID[0] == -258430551 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_Q_IVL_INTG_NEG";
            }
            else if (valueGUID[0] == -258430550 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_IVL_INTG";
            }
            else if (valueGUID[0] == -258430549 && valueGUID[1] == 299187940 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                return "ID_QC_S_IVL_INTG_FUND";
            }
            else if (valueGUID[0] == -750273947 && valueGUID[1] == 299164492 && valueGUID[2] == -536815230 && valueGUID[3] == -1801424232)
            {
                // Element 0 -750273947 to -750273951, in mixed order over this and the next four
                // branches, share the triple of the -750273946 ID_EQUIP_ branch.
                return "ID_QC_DAXISFIELD";
            }
            else if (valueGUID[0] == -750273948 && valueGUID[1] == 299164492 && valueGUID[2] == -536815230 && valueGUID[3] == -1801424232)
            {
                return "ID_QC_QAXIS";
            }
            else if (valueGUID[0] == -750273950 && valueGUID[1] == 299164492 && valueGUID[2] == -536815230 && valueGUID[3] == -1801424232)
            {
                return "ID_QC_ROTATIONAL";
            }
            else if (valueGUID[0] == -750273949 && valueGUID[1] == 299164492 && valueGUID[2] == -536815230 && valueGUID[3] == -1801424232)
            {
                return "ID_QC_DAXIS";
            }
            else if (valueGUID[0] == -750273951 && valueGUID[1] == 299164492 && valueGUID[2] == -536815230 && valueGUID[3] == -1801424232)
            {
                return "ID_QC_LINEAR";
            }
            else if (valueGUID[0] == 1375911175 && valueGUID[1] == 299181148 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // Element 0 1375911175 reuses the 299181148 triple from the vendor and equipment
                // branches above.
                return "ID_QC_TRANSFERFUNC";
            }
            else if (valueGUID[0] == -1205117821 && valueGUID[1] == 299193799 && valueGUID[2] == 1162130340 && valueGUID[3] == 21587)
            {
                // This is the last branch tested. An input that reaches it and fails has been
                // compared against every branch.
                return "ID_QC_STATUS";
            }
            // Reached only when no branch matched all four words, for example {-1988917730,
            // 298840515, -2147448419, -1552929081}. The empty string is the only sign of an
            // unknown identifier, since no exception is raised for a well-formed array.
            return "";
        }
    }
}
