/*
 * Drives Form1 through the App helpers. The tests start the form with settings adjusted or a
 * TestLog flight loaded, find controls by name, and answer dialogs through callbacks registered
 * before the action that opens them. They then check labels, map overlays, chart series, exported
 * CSV and KML lines, and stored Settings. The same flight logs as in DecoderTests are used, so
 * counts and values can be traced from one suite to the other.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using GMap.NET.WindowsForms;
using FpvHelper.Properties;
using Xunit;

namespace FpvHelper.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Reads the current Text of a control found by name.
        /// </summary>
        static string Text(Form1 form, string control)
        {
            return App.Get<Control>(form, control).Text;
        }

        [Fact]
        public void StartSelectsTheSavedProviderAndKeepsTheCaptions()
        {
            // The lambda sets MapProvider to 3 before the form starts, so the provider list must
            // open on entry 3 of its 10.
            using (Form1 form = App.Start(s => s.MapProvider = 3))
            {
                ComboBox providers = App.Get<ComboBox>(form, "comboBox1");
                Assert.Equal("Fpv Log Analyser", form.Text);
                Assert.Equal(10, providers.Items.Count);
                Assert.Equal(3, providers.SelectedIndex);
                // Tag holds the bare caption, while Text shows the caption with its value, as in
                // "Records: 37".
                Assert.Equal("Records:", App.Get<Label>(form, "labelRecordCount").Tag);
                CheckBox ascent = App.Get<CheckBox>(form, "checkBoxAscent");
                // The height box sits 5 pixels right of the ascent box.
                Assert.Equal(ascent.Right + 5, App.Get<CheckBox>(form, "checkBoxHeight").Left);
            }
        }

        [Fact]
        public void LoadShowsCountsAndSummaryOrTheLoadErrorBox()
        {
            using (Form1 form = App.StartWithLog(TestLog.Flight(12)))
            {
                Assert.Equal("Records: 37", Text(form, "labelRecordCount"));
                Assert.Equal("Errors: 0 (0.0%)", Text(form, "labelErrors"));
                // Heights run 520 + 2·i for i = 1 to 11, so the maximum is 542 m.
                Assert.Equal("Max Altitude: 542m", Text(form, "labelMaxHeight"));
                Assert.Equal("Duration: 00:00:10", Text(form, "labelDuration"));
                Assert.True(App.Get<Button>(form, "buttonExportKml").Enabled);

                string caption = null;
                // The callback closes the message box after taking its caption, so the call below
                // can return.
                App.OnDialog(box => { caption = box.Text; box.Close(); });
                // These 40 zero bytes raise "Unknown GPS-Type" in the decoder, and the form
                // reports that in a box titled "FPV Load Error".
                App.Call(form, "LoadFpvFile", TestLog.Write(new byte[40]));
                Assert.Equal("FPV Load Error", caption);
            }
        }

        [Fact]
        public void MapShowsTheRouteWithStartAndEndMarkersAndNoneHidesIt()
        {
            using (Form1 form = App.StartWithLog(TestLog.Flight(12)))
            {
                GMapControl map = App.Get<GMapControl>(form, "gMapControl1");
                // Only the 11 fixes of the 37 records become route points; the first marker sits
                // on the first point and the second on the last.
                GMapRoute route = map.Overlays.Single(o => o.Id == "route").Routes.Single();
                Assert.Equal(11, route.Points.Count);
                GMapMarker[] markers = map.Overlays.Single(o => o.Id == "markers").Markers.ToArray();
                Assert.Equal(route.Points.First(), markers[0].Position);
                Assert.Equal(route.Points.Last(), markers[1].Position);

                // Choosing entry 0 hides the map and writes 0 to MapProvider at once, with no OK
                // step.
                App.Get<ComboBox>(form, "comboBox1").SelectedIndex = 0;
                Assert.False(map.Visible);
                Assert.Equal(0, Settings.Default.MapProvider);
            }
        }

        [Fact]
        public void SaveImageWritesTheMapWithTheRoute()
        {
            using (Form1 form = App.StartWithLog(TestLog.Flight(12)))
            {
                string path = Path.Combine(TestLog.TempDir(), "map.png");
                // The path is queued before the click, so the save dialog opened by the handler
                // returns it.
                App.AnswerFileDialog(path);
                App.Click(form, "buttonSaveImage_Click");

                using (Bitmap image = new Bitmap(path))
                {
                    Assert.Equal(App.Get<GMapControl>(form, "gMapControl1").Size, image.Size);
                    List<Color> colors = new List<Color>();
                    // Only every second pixel in each direction is sampled, so drawn colours must
                    // cover more than one pixel to be found.
                    for (int x = 0; x < image.Width; x += 2)
                        for (int y = 0; y < image.Height; y += 2)
                            colors.Add(image.GetPixel(x, y));
                    Assert.Contains(Color.Lime.ToArgb(), colors.Select(c => c.ToArgb()));
                    Assert.Contains(Color.Red.ToArgb(), colors.Select(c => c.ToArgb()));
                }
            }
        }

        [Fact]
        public void GraphShowsTheCheckedSeriesAndCheckBoxesToggleThem()
        {
            using (Form1 form = App.StartWithLog(TestLog.Flight(12)))
            {
                Chart chart = App.Get<Chart>(form, "chart1");
                // Height is series 1, and Speed is drawn against the secondary Y axis.
                Assert.Equal(new[] { "Ascent", "Height", "Speed", "Distance" }, chart.Series.Select(s => s.Name));
                Series height = chart.Series[1];
                // The 11 heights run from 522 to 542 m, with X values 0 to 10.
                Assert.Equal(Enumerable.Range(1, 11).Select(i => 520.0 + 2 * i), height.Points.Select(p => p.YValues[0]));
                Assert.Equal(Enumerable.Range(0, 11).Select(i => (double)i), height.Points.Select(p => p.XValue));
                Assert.Equal(AxisType.Secondary, chart.Series[2].YAxisType);

                CheckBox box = App.Get<CheckBox>(form, "checkBoxHeight");
                // Unchecking removes this Series object, and checking adds the same object back.
                box.Checked = false;
                Assert.DoesNotContain(height, chart.Series);
                box.Checked = true;
                Assert.Contains(height, chart.Series);
            }
        }

        /// <summary>
        /// Loads the log, queues the save path, runs the named click handler and returns the
        /// written file's lines.
        /// </summary>
        string[] Export(string handler, string name, List<byte> log)
        {
            using (Form1 form = App.StartWithLog(log))
            {
                string path = Path.Combine(TestLog.TempDir(), name);
                App.AnswerFileDialog(path);
                App.Click(form, handler);
                return File.ReadAllLines(path);
            }
        }

        [Fact]
        public void ExportCsvWritesHeaderAndOneRowPerFix()
        {
            // With ApplyUnitsToCsv false by default, CSV uses feet and °F: 522 m gives 1713 ft, 15
            // °C gives 59.00, and 542 m gives 1778 ft; one header plus 11 fix rows makes 12 lines.
            string[] lines = Export("buttonExportCSV_Click", "flight.csv", TestLog.Flight(12));

            Assert.StartsWith("latitude,longitude,altitude(feet),", lines[0]);
            Assert.Equal(12, lines.Length);
            Assert.Equal("48.137500,11.575700,1713,0,11.36,0,1713,0,11.36,0,0,2024-05-17 05:30:01.000,,09,69955,59.00", lines[1]);
            Assert.StartsWith("48.142500,11.582700,1778,66,13.24,2496,1778,66,13.24,2496,10000,", lines[11]);
        }

        [Fact]
        public void ExportCsvExAddsAnglesAndHeading()
        {
            string[] lines = Export("buttonExportCSVEx_Click", "flight.csv", TestLog.Flight(12));

            Assert.EndsWith(",temperature(F),x_angle,y_angle,z_angle,heading", lines[0]);
            Assert.Equal(12, lines.Length);
            // The extended rows end with x, y and z angles and the heading after the same
            // temperature column.
            Assert.EndsWith(",69955,59.00,101,-50,256,26", lines[1]);
        }

        [Fact]
        public void ExportKmlWritesTrackAndShadowOfFixesWithEnoughSatellites()
        {
            // lowSatsAt marks one fix with too few satellites for the default MinimumSats of 6, so
            // 10 of the 11 fixes remain.
            string[] lines = Export("buttonExportKml_Click", "flight.kml", TestLog.Flight(12, lowSatsAt: 5));
            // Coordinate lines are found by their eleven-space indent; each is "lon,lat,alt" with
            // five decimals for position and two for altitude.
            string[] coordinates = lines.Where(l => l.StartsWith("           ")).Select(l => l.Trim()).ToArray();

            Assert.Equal("<kml xmlns=\"http://www.opengis.net/kml/2.2\">", lines[1]);
            Assert.Contains("     <name>Mission 2024-05-17 05:30 [SHADOW]</name>", lines);
            Assert.Equal(20, coordinates.Length);
            Assert.Equal("11.57570,48.13750,522.00", coordinates[0]);
            Assert.DoesNotContain("11.57850,48.13950,530.00", coordinates);
            // The track and its SHADOW copy list the same 10 coordinates, making 20 lines.
            Assert.Equal(coordinates.Take(10), coordinates.Skip(10));
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (Form1 form = App.Start())
            {
                string shown = null;
                App.OnDialog(dialog =>
                {
                    shown = string.Join("|", App.Descendants(dialog).Select(c => c.Text));
                    App.ClickButton(dialog, "buttonOK");
                });
                App.SysCommand(form, Form1.IDM_ABOUT);
                Assert.Contains("Fpv Log Analyser", shown);
                // The shown version is the Form1 assembly version.
                Assert.Contains("Version " + typeof(Form1).Assembly.GetName().Version, shown);
            }
        }

        [Fact]
        public void SettingsOkSavesAndDecodesAgain()
        {
            // With MinimumSats 0 the low-satellite fix stays on the route, giving 11 points.
            using (Form1 form = App.Start(s => s.MinimumSats = 0))
            {
                App.Call(form, "LoadFpvFile", TestLog.Write(TestLog.Flight(12, lowSatsAt: 5)));
                GMapControl map = App.Get<GMapControl>(form, "gMapControl1");
                Assert.Equal(11, map.Overlays[0].Routes[0].Points.Count);

                App.OnDialog(dialog =>
                {
                    ((RadioButton)dialog.Controls.Find("radioButtonImperial", true)[0]).Checked = true;
                    ((NumericUpDown)dialog.Controls.Find("numericUpDownMinimumSats", true)[0]).Value = 6;
                    App.ClickButton(dialog, "buttonOK");
                });
                // OK saves the new settings, and the loaded log is decoded again: labels and axis
                // turn imperial (542 m shows as 1778 ft), and the route drops to 10 points.
                App.SysCommand(form, Form1.IDM_SETTINGS);

                Assert.Equal("Max Altitude: 1778ft", Text(form, "labelMaxHeight"));
                Assert.EndsWith("mph", Text(form, "labelMaxSpeed"));
                Assert.Equal("feet", App.Get<Chart>(form, "chart1").ChartAreas[0].AxisY.Title);
                Assert.Equal(10, map.Overlays[0].Routes[0].Points.Count);
                // Reload reads the stored values back, showing that Save wrote them.
                Settings.Default.Reload();
                Assert.True(Settings.Default.UnitsImperial);
                Assert.Equal(6, Settings.Default.MinimumSats);
            }
        }

        [Fact]
        public void SettingsCancelSavesNothing()
        {
            using (Form1 form = App.StartWithLog(TestLog.Flight(12)))
            {
                App.OnDialog(dialog =>
                {
                    ((RadioButton)dialog.Controls.Find("radioButtonImperial", true)[0]).Checked = true;
                    App.ClickButton(dialog, "buttonCancel");
                });
                App.SysCommand(form, Form1.IDM_SETTINGS);

                // Cancel keeps the metric labels and leaves the stored UnitsImperial false.
                Assert.Equal("Max Altitude: 542m", Text(form, "labelMaxHeight"));
                Settings.Default.Reload();
                Assert.False(Settings.Default.UnitsImperial);
            }
        }

        [Fact]
        public void GermanLanguageFileSetsCaptionsAndTooltips()
        {
            // The form is built directly here, so Reset restores default settings before it is
            // constructed.
            FpvHelper.Properties.Settings.Default.Reset();
            using (Form1 form = new Form1())
            {
                ToolTip tips = App.Get<ToolTip>(form, "toolTip1");
                // de.txt next to the assembly supplies the form caption, control texts, Tag
                // captions and tooltips, and it is applied before Show.
                Program.ImportTexts(form, File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "de.txt")), tips);
                form.Show();

                Assert.Equal("Fpv Log Analysator", form.Text);
                Assert.Equal("Geschw.", Text(form, "checkBoxSpeed"));
                Assert.Equal("Max. Höhe:", App.Get<Label>(form, "labelMaxHeight").Tag);
                Assert.Equal("Die Anzahl der Fehler in der Datei", tips.GetToolTip(App.Get<Label>(form, "labelErrors")));
            }
        }
    }
}
