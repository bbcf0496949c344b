/*
 * Drives the PQPro router tab's status-screen forms (options, Wi-Fi, calibration, delayed start)
 * against a PQProInstrument as a user would. A timer from PlayUser plays a step on each tick while
 * PumpUntil pumps messages on the test thread, and message box captions shown meanwhile are
 * gathered into Captions. Boolean flags make each step run once, so later ticks move on to the
 * next branch. Each test stops the timer and closes the tab in a finally block, then asserts on
 * the captions and on the header values the tab has read back from the instrument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainWindow = PowerView2.MainWindow;
using PQProCalForm = PowerView2.PQProCalForm;
using PowerView2.Forms;
using PowerView2.Tabs;
using PowerView2.Tabs.INET;
using PQProFramework.Data;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.Info;
using PQProFramework.Data.WiFi;
using Stubs.Instrument;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using static Tests.PQPro.InstrumentLinkTests;

namespace Tests.PQPro
{
    /// <summary>
    /// The instrument's forms that the PQPro status screen opens, and what they ask of the
    /// instrument through the tab.
    /// </summary>
    public class StatusScreenTests
    {
        [Fact]
        public void OptionsFormRefusesAWrongKeyAndItsRequestIsWrittenToTheInstrument()
        {
            // AppContext.File is static and shared between tests, so each test starts with no open
            // recording.
            PowerView2.Framework.AppContext.File = null;
            var Captions = new List<string>();
            // The two options the forced request carries; the header's H2 options must equal this
            // exact combination.
            const Option Wanted = Option.GPS | Option.WiFi;
            // Branch order across ticks: open the form, try the wrong key, force the request once
            // the error box is up, then quit once the headers show the options.
            bool Opened = false, Tried = false, Requested = false, Taken = false;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
                Timer User = PlayUser(Captions, () =>
                {
                    // SingleOrDefault throws if two options forms are open, so a second click on
                    // the button would fail the step.
                    var Options = Application.OpenForms.OfType<OptionsForm>().SingleOrDefault();
                    if (Options == null && !Opened)
                    {
                        Opened = true;
                        // Clicking does not open the form at once; a later tick finds it.
                        Find<Button>(Tab, "OptionsButton").PerformClick();
                    }
                    else if (Options != null && !Tried)
                    {
                        Tried = true;
                        // The key text must be rejected; the check on Captions further down
                        // expects only an error box from it.
                        Find<TextBox>(Options, "KeyTextBox").Text = "bm90IGEga2V5IGF0IGFsbA==";
                        Find<Button>(Options, "UpdateButton").PerformClick();
                    }
                    else if (Options != null && Captions.Count > 0 && !Requested)
                    {
                        // No valid key is made: the form's request is raised as a checked key
                        // would raise it, with that key's options.
                        Requested = true;
                        // The private field and method are found by name with NonPublic |
                        // Instance; after a rename GetField or GetMethod returns null and the step
                        // throws.
                        typeof(OptionsForm).GetField("ObtainedOptions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Options, Wanted);
                        // The method takes no arguments, hence null; its bool return says whether
                        // the request was taken and is asserted after the pump.
                        Taken = (bool)typeof(OptionsForm).GetMethod("OnUpdateOptionsRequested", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Options, null);
                    }
                    else if (Options != null && Tab.HeadersInfo.Options == Wanted)
                        Find<Button>(Options, "QuitButton").PerformClick();
                });
                try
                {
                    // The form is closed only by the Quit branch, which waits for HeadersInfo to
                    // show the wanted options, so the loop ends only after the write has been read
                    // back.
                    Assert.True(PumpUntil(() => Requested && Application.OpenForms.OfType<OptionsForm>().Count() == 0));
                }
                finally
                {
                    // The timer is stopped before the tab closes so that no step runs against a
                    // closed tab, including when the pump assertion throws.
                    User.Stop();
                    Close(Tab);
                }
                // The wrong key got only the error box, never the question before a write.
                Assert.Equal(new[] { "Error" }, Captions);
                Assert.True(Taken);
                // Checked on the header structure itself, not only on the HeadersInfo.Options
                // value that gated the Quit click.
                Assert.Equal(Wanted, Tab.HeadersInfo.HeaderStruct.H2.Options);
            }
        }

        [Fact]
        public void WiFiSettingsAreWrittenToHeader5AndReadBack()
        {
            PowerView2.Framework.AppContext.File = null;
            var Captions = new List<string>();
            // Opened keeps the button from being clicked again while the form is opening; Updated
            // makes the fields be filled and sent once.
            bool Opened = false, Updated = false;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
                Timer User = PlayUser(Captions, () =>
                {
                    var WiFi = Application.OpenForms.OfType<WiFiForm>().SingleOrDefault();
                    if (WiFi == null && !Opened)
                    {
                        Opened = true;
                        // The Wi-Fi form is looked for on each later tick until it shows.
                        Find<Button>(Tab, "WiFiButton").PerformClick();
                    }
                    else if (WiFi != null && !Updated)
                    {
                        Updated = true;
                        Find<TextBox>(WiFi, "NetworkNameTextBox").Text = "Workshop";
                        Find<TextBox>(WiFi, "NetworkPasswordTextBox").Text = "secret123";
                        // The item set is the one WiFiType.Find returns for WPA2-PSK, and it is
                        // checked later as H5.WiFi_Type.
                        Find<ComboBox>(WiFi, "NetworkTypeComboBox").SelectedItem = WiFiType.Find(WiFiType.Identifier.WPA2PSK);
                        // Entered as text; the header must then hold the number 5000 in WiFi_Port.
                        Find<TextBox>(WiFi, "PQProPortNumberTextBox").Text = "5000";
                        Find<Button>(WiFi, "UpdateButton").PerformClick();
                    }
                });
                try
                {
                    // The form closes itself once the instrument's headers show the update.
                    Assert.True(PumpUntil(() => Updated && Application.OpenForms.OfType<WiFiForm>().Count() == 0));
                }
                finally
                {
                    User.Stop();
                    Close(Tab);
                }
                // Exactly one message box, captioned Information, is expected while the settings
                // are written.
                Assert.Equal(new[] { "Information" }, Captions);
                // Header 5 as read back from the instrument after the form closed.
                Header5StructTSQ H5 = Tab.HeadersInfo.HeaderStruct.H5;
                Assert.Equal("Workshop", H5.WiFi_Name.Value);
                Assert.Equal("secret123", H5.WiFi_Password.Value);
                Assert.Equal(WiFiType.Identifier.WPA2PSK, H5.WiFi_Type);
                Assert.Equal(5000, H5.WiFi_Port);
            }
        }

        [Fact]
        public void CalibrationFromTheReadingsIsWrittenToTheInstrument()
        {
            PowerView2.Framework.AppContext.File = null;
            var Captions = new List<string>();
            bool Checked = false;
            // Null until the form has shown its computed gain; it then also marks that the
            // calibrate click was made.
            int? Gain = null;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                // The user calibrates channel 1 to 125 V from its reading (120 V) and keeps the
                // gain the form works out.
                INETRouterTab Tab = Calibrate(Window, Instrument, Captions, (Shown, Cal) =>
                {
                    // First step: set channel 1's target to 125 and check the channel, so the form
                    // can work out a gain on a later tick.
                    if (!Checked)
                    {
                        Checked = true;
                        Find<TextBox>(Cal, "v1Cal").Text = "125";
                        Find<CheckBox>(Cal, "v1").Checked = true;
                    }
                    else if (!Gain.HasValue)
                    {
                        // The gain the form shows is parsed before the click, so the test knows
                        // what value the header should take.
                        Gain = int.Parse(Find<TextBox>(Cal, "v1Gain").Text);
                        Find<Button>(Cal, "calButton").PerformClick();
                    }
                    else
                        return Shown.HeadersInfo.GetVoltageGain(Channel.Ch1) == Gain;
                    // Returning false keeps Calibrate playing steps on later ticks.
                    return false;
                });
                // No message box at all is expected during calibration.
                Assert.Empty(Captions);
                // The computed gain for 125 V from a 120 V reading must fall between 1000 and
                // 2000.
                Assert.InRange(Gain.Value, 1000, 2000);
                Assert.Equal(Gain.Value, Tab.HeadersInfo.GetVoltageGain(Channel.Ch1));
            }
        }

        /// <summary>
        /// Connects the instrument's tab, shows it and opens its calibration form. Once readings
        /// are on the form, Step is played on each tick until it returns true; the form is then
        /// cancelled and the tab closed. Message boxes shown meanwhile go to Captions.
        /// </summary>
        private static INETRouterTab Calibrate(MainWindow Window, PQProInstrument Instrument, List<string> Captions, Func<INETRouterTab, PQProCalForm, bool> Step)
        {
            // Asked keeps the calibrate button from being clicked twice; Done stops steps once
            // Step has returned true.
            bool Asked = false, Done = false;
            INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
            // Readings reach the screen of the tab being shown.
            Tab.IsActive = true;
            Timer User = PlayUser(Captions, () =>
            {
                var Cal = Application.OpenForms.OfType<PQProCalForm>().SingleOrDefault();
                // Until the form is open, and until channel 1's reading label leaves "0.0", ticks
                // do nothing more; only after that is Step played.
                if (Cal == null && !Asked)
                {
                    Asked = true;
                    Find<Button>(Tab, "CalibrateButton").PerformClick();
                }
                else if (Cal == null || Done || Find<Label>(Cal, "v1Read").Text == "0.0")
                    return;
                else if (Step(Tab, Cal))
                {
                    // Done is set before the cancel click so that ticks coming after it skip the
                    // form even while it is still closing.
                    Done = true;
                    Find<Button>(Cal, "cancelButton").PerformClick();
                }
            });
            try
            {
                // Ends once Step has finished and the calibration form has closed after its
                // cancel.
                Assert.True(PumpUntil(() => Done && Application.OpenForms.OfType<PQProCalForm>().Count() == 0));
            }
            finally
            {
                User.Stop();
                Close(Tab);
            }
            // The tab is returned already closed; callers still read its HeadersInfo to check what
            // the instrument holds.
            return Tab;
        }

        [Fact]
        public void DelayedStartRecordsFromTheTimeSet()
        {
            PowerView2.Framework.AppContext.File = null;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
                try
                {
                    var Start = Find<DateTimePicker>(Tab, "DelayDateTimePicker");
                    // Four seconds ahead leaves time for the first pump to see RecordDelay before
                    // recording begins.
                    Start.Value = DateTime.Now.AddSeconds(4);
                    // The picker's check turns the delay on; without it the record click would not
                    // ask for a delayed start.
                    Start.Checked = true;
                    Find<Button>(Tab, "RecordButton").PerformClick();
                    Assert.True(PumpUntil(() => Tab.HeadersInfo.HeaderStruct.H1.RecordingFlag == RecordingFlag.RecordDelay));
                    Assert.Equal("Delayed start", Find<Label>(Tab, "RecordingLabel").Text);
                    // While the delay runs, the instrument must not be recording yet.
                    Assert.False(Instrument.Recording);
                    Assert.True(PumpUntil(() => Tab.HeadersInfo.HeaderStruct.H1.RecordingFlag == RecordingFlag.RecordingOn));
                    // The window runs from 1 s before to 2 s after the time set, as slack for the
                    // time the ticks and the pump take.
                    Assert.InRange(Tab.HeadersInfo.DataFileStartTime, Start.Value.AddSeconds(-1), Start.Value.AddSeconds(2));
                }
                finally
                {
                    Close(Tab);
                }
            }
        }

        [Fact]
        public void ChannelCheckedWithoutACReadingKeepsItsGain()
        {
            PowerView2.Framework.AppContext.File = null;
            var Captions = new List<string>();
            bool Checked = false;
            string Gain = null;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                // The instrument reads no current on channel 4; the user checks it anyway.
                INETRouterTab Tab = Calibrate(Window, Instrument, Captions, (Shown, Cal) =>
                {
                    // First step checks channel 4's current and returns false, so the gain box is
                    // read on the next tick, after the form has reacted.
                    if (!Checked)
                    {
                        Checked = true;
                        Find<CheckBox>(Cal, "i4").Checked = true;
                        return false;
                    }
                    // Ending here makes Calibrate cancel the form, so nothing is written; the gain
                    // shown must equal the header's.
                    Gain = Find<TextBox>(Cal, "i4Gain").Text;
                    return true;
                });
                Assert.Empty(Captions);
                // Compared as text with the CT gain already in the header, so a checked channel
                // that has no reading keeps its gain.
                Assert.Equal(Tab.HeadersInfo.GetCTGain(Channel.Ch4).ToString(), Gain);
            }
        }

        [Fact]
        public void FrequencyReadingStaysTheSameInOffsetMode()
        {
            PowerView2.Framework.AppContext.File = null;
            var Captions = new List<string>();
            bool Switched = false;
            string Frequency = null;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                // The instrument runs at 60 Hz; the user switches to offset mode and reads the
                // frequency of the next reading.
                Calibrate(Window, Instrument, Captions, (Shown, Cal) =>
                {
                    if (!Switched)
                    {
                        Switched = true;
                        // The label is blanked after the switch, so the next non-empty text comes
                        // from a reading taken in offset mode.
                        Find<RadioButton>(Cal, "offsetRadio").Checked = true;
                        Find<Label>(Cal, "freqRead").Text = "";
                        return false;
                    }
                    Frequency = Find<Label>(Cal, "freqRead").Text;
                    // Keeps polling while the label is still blank.
                    return Frequency != "";
                });
                Assert.Empty(Captions);
                // The 60 Hz the instrument runs at, shown to three decimals.
                Assert.Equal("60.000", Frequency);
            }
        }
    }
}
