/*
 * Lets the user load one flight log file, walks its records once per feature, and turns them into
 * a map route, chart series, summary labels, CSV or KML exports and a saved map image. Each
 * record's type is read from bytes 2 and 3. GPS records feed a GpsDecoder, two kinds of pressure
 * record feed a PressureSensor, and compass records feed a CompassDecoder. LoadFpvFile stores the
 * parsed file in currentFpvFile, and every later pass rewinds that same object before reading it.
 * The export buttons are only enabled after a load that finds valid records. CollectFlightInfos
 * rebuilds the series fields, and DisplayCharts picks which of them the chart shows.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using DrameFen.FpvDecoderLib;
using FpvHelper.Properties;

namespace FpvHelper
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Win32 values used with the system menu: WM_SYSCOMMAND is the message a system menu
        /// choice sends, and the MF_ values are InsertMenu flags.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int MF_SEPARATOR = 0x0800;
        public const int MF_BYPOSITION = 0x0400;
        public const int MF_STRING = 0x0000;
        /// <summary>
        /// Command ids given to the two inserted system menu items; WndProc compares the message's
        /// WParam against them, so both places must stay in sync.
        /// </summary>
        public const int IDM_ABOUT = 1000;
        public const int IDM_SETTINGS = 1001;

        /// <summary>
        /// With bRevert false, returns the handle of the window's system menu so items can be
        /// inserted into it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Inserts an item into a menu. With MF_BYPOSITION, wPosition is a zero-based index rather
        /// than a command id.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool InsertMenu(IntPtr hMenu, Int32 wPosition, Int32 wFlags, Int32 wIDNewItem, string lpNewItem);

        /// <summary>
        /// Null until the first successful LoadFpvFile. The exports and CollectFlightInfos all
        /// Rewind and re-read this one object, so passes must not overlap.
        /// </summary>
        protected FpvFile currentFpvFile;
        /// <summary>
        /// MilliSeconds of the first CSV row, subtracted from every later row so the time column
        /// starts at 0. For example, a first row at 12000 ms and a later one at 12500 ms gives 500.
        /// </summary>
        protected ulong msOffset;
        /// <summary>
        /// Formatted altitude, longitude and latitude of the last KML point written. WriteKMLRecord
        /// compares against them to skip repeated points.
        /// </summary>
        protected string lastKmlAltitude = "";
        protected string lastKmlLongitude = "";
        protected string lastKmlLatitude = "";
        /// <summary>
        /// True until WriteCSVRecord or WriteCSVRecordEx captures msOffset from the first row;
        /// ResetExportHelpers sets it back.
        /// </summary>
        protected bool firstCSV = true;

	/// <summary>
	/// Chart series shared between CollectFlightInfos, which replaces and fills them, and
	/// DisplayCharts, which adds the checked ones to chart1.
	/// </summary>
	protected System.Windows.Forms.DataVisualization.Charting.Series speedSeries = new Series();
	protected System.Windows.Forms.DataVisualization.Charting.Series heightSeries = new Series();
	protected System.Windows.Forms.DataVisualization.Charting.Series distanceSeries = new Series();
	protected System.Windows.Forms.DataVisualization.Charting.Series ascentSeries = new Series();
	protected System.Windows.Forms.DataVisualization.Charting.Series angleSeries = new Series();

        /// <summary>
        /// Only builds the designer layout; the map, menu, text and label setup waits for
        /// Form1_Load.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once the window handle exists, which GetSystemMenu(this.Handle) below needs.
        /// </summary>
        private void Form1_Load( object sender, EventArgs e )
        {
            // The designer places the graph panel and the map side by side. Here both are stacked
            // at the origin with panel2's size, so the Map/Graph radio buttons swap them in the
            // same area.
            this.panel1.Location = new System.Drawing.Point( 0, 0 );
            this.panel1.Size = this.panel2.Size;
            this.gMapControl1.Location = new System.Drawing.Point( 0, 0 );
            this.gMapControl1.Size = this.panel2.Size;
            gMapControl1.MapProvider = GMap.NET.MapProviders.GoogleHybridMapProvider.Instance;
            gMapControl2.MapProvider = GMap.NET.MapProviders.GoogleHybridMapProvider.Instance;
            // ServerOnly makes GMap.NET fetch tiles from the provider's server instead of a local
            // cache.
            GMap.NET.GMaps.Instance.Mode = GMap.NET.AccessMode.ServerOnly;
            this.AllowDrop = true;

            // Index 0 is a text placeholder, not a provider. comboBox1_SelectedIndexChanged treats
            // index 0 as "no map" and casts every other item to GMapProvider, so the saved
            // MapProvider index depends on this order.
            comboBox1.Items.Add((object)"=== NONE ===");
            comboBox1.Items.Add((object)GoogleHybridMapProvider.Instance);
            comboBox1.Items.Add((object)GoogleSatelliteMapProvider.Instance);
            comboBox1.Items.Add((object)GoogleMapProvider.Instance);
            comboBox1.Items.Add((object)BingMapProvider.Instance);
            comboBox1.Items.Add((object)BingSatelliteMapProvider.Instance);
            comboBox1.Items.Add((object)OpenStreetMapProvider.Instance);
            comboBox1.Items.Add((object)OpenStreetMapQuestSatteliteProvider.Instance);
            comboBox1.Items.Add((object)OviSatelliteMapProvider.Instance);
            comboBox1.Items.Add((object)OviHybridMapProvider.Instance);

            // Setting SelectedIndex raises SelectedIndexChanged, which saves the setting again and
            // applies the provider and map visibility. The stored value must lie within the ten
            // items added above.
            comboBox1.SelectedIndex = FpvHelper.Properties.Settings.Default.MapProvider;

            // Starts in map view to match radioButton1 being checked by default. The clear removes
            // the designer's sample series before any real data exists.
            this.panel1.Visible = false;
            chart1.Series.Clear();

            Program.ExportTexts(this, toolTip1);

            // With a language list, captions and tooltips are imported and the menu texts are
            // looked up, falling back to the given English text. Without one, the English texts
            // are used directly.
            string[] languages = Program.LoadLanguageFile();
            if (languages != null)
            {
                Program.ImportTexts(this, languages, toolTip1);

                string text;
                string aboutText = Program.GetImportText(languages, "{Menu},{About}=", "About...", out text);
                string settingsText = Program.GetImportText( languages, "{Menu},{Settings}=", "Settings...", out text );

                // Inserts a separator at position 5 and the About and Settings items at 6 and 7,
                // carrying the ids WndProc handles.
                IntPtr hMenu = GetSystemMenu(this.Handle, false);
                InsertMenu(hMenu, 5, MF_BYPOSITION | MF_SEPARATOR, 0, string.Empty);
                InsertMenu(hMenu, 6, MF_BYPOSITION, IDM_ABOUT, aboutText);
                InsertMenu(hMenu, 7, MF_BYPOSITION, IDM_SETTINGS, settingsText);
            }
            else
            {
            // Same insertion as above, with fixed English captions.
            IntPtr hMenu = GetSystemMenu( this.Handle, false );
            InsertMenu(hMenu, 5, MF_BYPOSITION | MF_SEPARATOR, 0, string.Empty);
            InsertMenu(hMenu, 6, MF_BYPOSITION, IDM_ABOUT, "About...");
            InsertMenu(hMenu, 7, MF_BYPOSITION, IDM_SETTINGS, "Settings...");
            }

            // Stores each label's caption, after any translation, as a prefix. Later updates write
            // Tag + " " + value, so loading another file replaces the value instead of appending
            // to it.
            labelDistance.Tag = labelDistance.Text;
            labelMaxDistance.Tag = labelMaxDistance.Text;
            labelMaxSpeed.Tag = labelMaxSpeed.Text;
            labelMaxAscent.Tag = labelMaxAscent.Text;
            labelMaxHeight.Tag = labelMaxHeight.Text;
            labelRecordCount.Tag = labelRecordCount.Text;
            labelErrors.Tag = labelErrors.Text;
            labelDuration.Tag = labelDuration.Text;

            // Lays the auto-sized check boxes out left to right with 5-pixel gaps, since imported
            // texts can change their widths.
            checkBoxHeight.Left = checkBoxAscent.Left + checkBoxAscent.Width + 5;
            checkBoxSpeed.Left = checkBoxHeight.Left + checkBoxHeight.Width + 5;
            checkBoxDistance.Left = checkBoxSpeed.Left + checkBoxSpeed.Width + 5;
            checkBoxAngle.Left = checkBoxDistance.Left + checkBoxDistance.Width + 5;
        }

        /// <summary>
        /// Starts at a world view (position 0,0, zoom 2), overriding the designer's zoom of 18, and
        /// lets the left mouse button drag the map.
        /// </summary>
        private void gMapControl1_Load( object sender, EventArgs e )
        {
            gMapControl1.Position = new GMap.NET.PointLatLng( 0, 0 );
            gMapControl1.Zoom = 2;
            gMapControl1.ShowCenter = false;
            gMapControl1.DragButton = System.Windows.Forms.MouseButtons.Left;
        }

        /// <summary>
        /// Cancelling the dialog returns before LoadFpvFile, so the current file and labels stay as
        /// they were.
        /// </summary>
        private void buttonLoad_Click( object sender, EventArgs e )
        {
            FileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.Filter = "fpv files (*.fpv)|*.fpv|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            if( dlg.ShowDialog() != DialogResult.OK )
                return;

            LoadFpvFile( dlg.FileName );
        }

        /// <summary>
        /// Only file drops get the Copy effect; for any other data the effect stays None and no
        /// drop follows.
        /// </summary>
        private void Form1_DragEnter( object sender, DragEventArgs e )
        {
            if( e.Data.GetDataPresent( System.Windows.Forms.DataFormats.FileDrop ) )
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void Form1_DragDrop( object sender, DragEventArgs e )
        {
            // Only the first dropped file is loaded; any others are ignored.
            string[] filenames = (string[])e.Data.GetData( System.Windows.Forms.DataFormats.FileDrop );
            if( filenames == null || filenames.Length < 1 )
                return;

            LoadFpvFile( filenames[0] );
        }

        private void comboBox1_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The index is saved on every change, including the one triggered from Form1_Load.
            // CollectFlightInfos reads the same setting to decide whether to draw the route.
            FpvHelper.Properties.Settings.Default.MapProvider = comboBox1.SelectedIndex;
            FpvHelper.Properties.Settings.Default.Save();
            if( FpvHelper.Properties.Settings.Default.MapProvider > 0 )
            {
                this.gMapControl1.MapProvider = (GMap.NET.MapProviders.GMapProvider)this.comboBox1.SelectedItem;
                this.gMapControl1.Visible = true;
            }
            else
            {
                this.gMapControl1.Visible = false;
            }
        }

        private void buttonSaveImage_Click( object sender, EventArgs e )
        {
            FileDialog dlg = new SaveFileDialog();
            dlg.CheckPathExists = true;
            dlg.Filter = "png files (*.png)|*.png|jpg files (*.jpg)|*.jpg|bmp files (*.bmp)|*.bmp|All files (*.*)|*.*";
            // FilterIndex is 1-based, so ExpImgDefFmt 0 preselects png, 1 jpg and 2 bmp, following
            // the filter order.
            dlg.FilterIndex = 1 + FpvHelper.Properties.Settings.Default.ExpImgDefFmt;
            if( dlg.ShowDialog() != DialogResult.OK )
                return;

            MapCopyToFile( dlg.FileName );
        }

        /// <summary>
        /// Handles the two inserted system menu items and returns without calling the base class
        /// for them; every other message goes to base.WndProc.
        /// </summary>
        protected override void WndProc( ref Message m )
        {
            if (m.Msg == WM_SYSCOMMAND)
            {
                switch (m.WParam.ToInt32())
                {
                    case IDM_ABOUT:
                    {
                    AboutForm dlg = new AboutForm();
                    // Passes the executing assembly's version to the About dialog for display.
                    dlg.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    dlg.ShowDialog();
                    }
                    return;
                    case IDM_SETTINGS:
                    {
                    SettingsForm dlg = new SettingsForm();
                    // After Settings is confirmed, the flight data is re-read so the units and
                    // minimum satellite count take effect. CollectFlightInfos returns at once if
                    // no valid file is loaded.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                    CollectFlightInfos();
                    }
                    }
                    return;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Writes one CSV row per GPS record, but only once both kinds of pressure record have been
        /// seen and the decoder reports ready. The pressure values in each row come from the most
        /// recent pressure records before that GPS record.
        /// </summary>
        private void buttonExportCSV_Click( object sender, EventArgs e )
        {
            bool pressureSetup = false;
            bool pressureValues = false;

            PressureSensor pressureDecoder = new PressureSensor();
            GpsDecoder gpsDecoder = new GpsDecoder();
            List<string> csvData = new List<string>();
            FileDialog dlg = new SaveFileDialog();
            dlg.CheckPathExists = true;
            dlg.Filter = "csv files (*.csv)|*.csv|txt files (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            if( dlg.ShowDialog() != DialogResult.OK )
                return;

            // Imperial headers unless ApplyUnitsToCsv is on and UnitsImperial is off. For example,
            // with ApplyUnitsToCsv off the output is imperial whatever the display units are.
            // WriteCSVRecord uses the same test, so header and rows agree.
            if (!Settings.Default.ApplyUnitsToCsv || Settings.Default.UnitsImperial)
            {
            csvData.Add("latitude,longitude,altitude(feet),ascent(feet),speed(mph),distance(feet),max_altitude(feet),max_ascent(feet),max_speed(mph),max_distance(feet),time(millisecond),datetime(utc),datetime(local),satellites,pressure(Pa),temperature(F)");
            }
            else
            {
            csvData.Add("latitude,longitude,altitude(m),ascent(m),speed(kmh),distance(m),max_altitude(m),max_ascent(m),max_speed(kmh),max_distance(m),time(millisecond),datetime(utc),datetime(local),satellites,pressure(Pa),temperature(C)");
            }

            try
            {
                // Rewind starts the pass at the first record whatever an earlier pass left behind.
                // ResetExportHelpers clears firstCSV and msOffset so the time column restarts at
                // 0.
                currentFpvFile.Rewind();
                ResetExportHelpers();
                // No satellite filter is set for the CSV; the KML export and CollectFlightInfos
                // use the configured minimum instead.
                gpsDecoder.MinimumSats = 0;

                List<byte> rawRecord;
                while( (rawRecord = currentFpvFile.GetNextRecord()) != null )
                {
                    // A GPS record. The else-if chain tests bytes 2 and 3 of each record against a
                    // known type pair; records of any other type are skipped.
                    if( rawRecord[2] == 0x10 && rawRecord[3] == 0x3a )
                    {
                        gpsDecoder.SetValues( currentFpvFile.GetRecordData(rawRecord) );
                        if( pressureSetup && pressureValues && gpsDecoder.DecoderReady )
                        {
                            WriteCSVRecord( csvData, gpsDecoder, pressureDecoder );
                        }
                        else
                        {
                            // For a GPS record that produces no row, the decoder's millisecond
                            // counter is zeroed.
                            gpsDecoder.MilliSeconds = 0;
                        }
                    }
                    else if( rawRecord[2] == 0x85 && rawRecord[3] == 0x16 )
                    {
                        // A pressure record passed to SetEEPROM; a row needs this and the
                        // SetUncorrectedValues record below to have appeared at least once.
                        pressureDecoder.SetEEPROM( currentFpvFile.GetRecordData(rawRecord) );
                        pressureSetup = true;
                    }
                    else if( rawRecord[2] == 0x86 && rawRecord[3] == 0x05 )
                    {
                        pressureDecoder.SetUncorrectedValues( currentFpvFile.GetRecordData(rawRecord) );
                        pressureValues = true;
                    }
                }
                // The file is written only after the whole pass. Any exception before this line
                // shows the message box and writes nothing.
                System.IO.File.WriteAllLines( dlg.FileName, csvData.ToArray() );
            }
            catch( Exception err )
            {
                MessageBox.Show( "Error while generating CSV!\n" + err.ToString(), "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Works like the CSV export but also decodes compass records. Rows are written only after
        /// a compass record has been seen as well, and they carry the angles of the latest compass
        /// record.
        /// </summary>
        private void buttonExportCSVEx_Click( object sender, EventArgs e )
        {
            bool pressureSetup = false;
            bool pressureValues = false;
            bool compassValues = false;

            PressureSensor pressureDecoder = new PressureSensor();
            CompassDecoder compassDecoder = new CompassDecoder();
            GpsDecoder gpsDecoder = new GpsDecoder();
            List<string> csvData = new List<string>();
            FileDialog dlg = new SaveFileDialog();
            dlg.CheckPathExists = true;
            dlg.Filter = "csv files (*.csv)|*.csv|txt files (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            if( dlg.ShowDialog() != DialogResult.OK )
                return;

            // Same unit test as the plain CSV export, with four compass columns appended to the
            // header.
            if (!Settings.Default.ApplyUnitsToCsv || Settings.Default.UnitsImperial)
            {
            csvData.Add("latitude,longitude,altitude(feet),ascent(feet),speed(mph),distance(feet),max_altitude(feet),max_ascent(feet),max_speed(mph),max_distance(feet),time(millisecond),datetime(utc),datetime(local),satellites,pressure(Pa),temperature(F),x_angle,y_angle,z_angle,heading");
            }
            else
            {
            csvData.Add("latitude,longitude,altitude(m),ascent(m),speed(kmh),distance(m),max_altitude(m),max_ascent(m),max_speed(kmh),max_distance(m),time(millisecond),datetime(utc),datetime(local),satellites,pressure(Pa),temperature(C),x_angle,y_angle,z_angle,heading");
            }

            try
            {
                // Restarts both the file and the CSV time offset, as in the plain CSV export.
                currentFpvFile.Rewind();
                ResetExportHelpers();
                gpsDecoder.MinimumSats = 0;

                List<byte> rawRecord;
                while( (rawRecord = currentFpvFile.GetNextRecord()) != null )
                {
                    if( rawRecord[2] == 0x10 && rawRecord[3] == 0x3a )
                    {
                        gpsDecoder.SetValues( currentFpvFile.GetRecordData(rawRecord) );
                        if( pressureSetup && pressureValues && compassValues && gpsDecoder.DecoderReady )
                        {
                            WriteCSVRecordEx(csvData, gpsDecoder, pressureDecoder, compassDecoder);
                        }
                        else
                        {
                            gpsDecoder.MilliSeconds = 0;
                        }
                    }
                    else if( rawRecord[2] == 0x85 && rawRecord[3] == 0x16 )
                    {
                        pressureDecoder.SetEEPROM( currentFpvFile.GetRecordData(rawRecord) );
                        pressureSetup = true;
                    }
                    else if( rawRecord[2] == 0x86 && rawRecord[3] == 0x05 )
                    {
                        pressureDecoder.SetUncorrectedValues( currentFpvFile.GetRecordData(rawRecord) );
                        pressureValues = true;
                    }
                    else if( rawRecord[2] == 0x20 && rawRecord[3] == 0x06 )
                    {
                        compassDecoder.SetValues( currentFpvFile.GetRecordData(rawRecord) );
                        compassValues = true;
                    }
                }
                System.IO.File.WriteAllLines( dlg.FileName, csvData.ToArray() );
            }
            catch( Exception err )
            {
                MessageBox.Show( "Error while generating CSV-EX!\n" + err.ToString(), "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Builds a KML file holding the accepted fixes twice: first as an absolute-altitude track,
        /// then as a ground-clamped shadow line.
        /// </summary>
        private void buttonExportKml_Click( object sender, EventArgs e )
        {
            bool pressureSetup = false;
            bool pressureValues = false;
            bool first = true;
            string missionName = "";

            PressureSensor pressureDecoder = new PressureSensor();
            GpsDecoder gpsDecoder = new GpsDecoder();
            List<string> trackList = new List<string>();
            List<string> fileContent = new List<string>();
            FileDialog dlg = new SaveFileDialog();
            dlg.CheckPathExists = true;
            dlg.Filter = "kml files (*.kml)|*.kml|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            if( dlg.ShowDialog() != DialogResult.OK )
                return;

            try
            {
                currentFpvFile.Rewind();
                // Unlike the CSV exports, the configured minimum satellite count applies here, and
                // it is also checked explicitly in the condition below.
                gpsDecoder.MinimumSats = FpvHelper.Properties.Settings.Default.MinimumSats;

                List<byte> rawRecord;
                while( (rawRecord = currentFpvFile.GetNextRecord()) != null )
                {
                    if( rawRecord[2] == 0x10 && rawRecord[3] == 0x3a )
                    {
                        gpsDecoder.SetValues( currentFpvFile.GetRecordData(rawRecord) );
                        if( pressureSetup && pressureValues && gpsDecoder.DecoderReady && gpsDecoder.NumberOfSats >= gpsDecoder.MinimumSats )
                        {
                            // The header is written at the first accepted fix, so the mission name
                            // comes from that fix's timestamp in yyyy-MM-dd HH:mm format.
                            if (first)
                            {
                            missionName = "Mission " + gpsDecoder.TimeStamp.ToString("yyyy-MM-dd HH:mm");
                            WriteKMLHeader(fileContent, missionName);
                            first = false;
                            }
                            // Each new point goes into fileContent for the track and into
                            // trackList for the shadow placemark.
                            WriteKMLRecord(fileContent, trackList, gpsDecoder);
                        }
                        else
                        {
                            gpsDecoder.MilliSeconds = 0;
                        }
                    }
                    else if( rawRecord[2] == 0x85 && rawRecord[3] == 0x16 )
                    {
                        pressureDecoder.SetEEPROM( currentFpvFile.GetRecordData(rawRecord) );
                        pressureSetup = true;
                    }
                    else if( rawRecord[2] == 0x86 && rawRecord[3] == 0x05 )
                    {
                        pressureDecoder.SetUncorrectedValues( currentFpvFile.GetRecordData(rawRecord) );
                        pressureValues = true;
                    }
                }

                // When no fix passed the filters, no KML structure is written and the saved file
                // is empty. Otherwise the track is closed, the shadow is opened, the same
                // coordinates are repeated and the document is closed.
                if (!first)
                {
                WriteKMLInterim(fileContent, missionName);

                foreach (string s in trackList)
                {
                fileContent.Add(s);
                }

                WriteKMLTrailer(fileContent);
                }

                System.IO.File.WriteAllLines( dlg.FileName, fileContent.ToArray() );
            }
            catch( Exception err )
            {
                MessageBox.Show( "Error while generating KML!\n" + err.ToString(), "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        protected void LoadFpvFile( string filename )
        {
            // Any exception from the FpvFile constructor leaves currentFpvFile unchanged and is
            // shown in a message box.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                currentFpvFile = new FpvFile( filename );
                // Both counts are shown even when there are no valid records.
                labelRecordCount.Text = labelRecordCount.Tag + " " + currentFpvFile.ValidRecordCount;
                labelErrors.Text = labelErrors.Tag + " " + currentFpvFile.BadRecordCount;
                if( currentFpvFile.ValidRecordCount > 0 )
                {
                    // The bad-record share is measured against the valid count, not the total. For
                    // example, 5 bad and 200 valid records give "(2.5%)". The surrounding check
                    // avoids dividing by zero.
                    double badRecordPercent = 100.0 * (double)currentFpvFile.BadRecordCount / (double)currentFpvFile.ValidRecordCount;
                    labelErrors.Text += " (" + badRecordPercent.ToString("0.0") + "%)";
                    buttonExportCSV.Enabled = true;
                    buttonExportCSVEx.Enabled = true;
                    buttonExportKml.Enabled = true;
                    buttonSaveMovie.Enabled = true;
                    CollectFlightInfos();
                    this.gMapControl1.Refresh();
                }
                else
                {
                    // A file with no valid records disables the exports, so they never run on it.
                    buttonExportCSV.Enabled = false;
                    buttonExportCSVEx.Enabled = false;
                    buttonExportKml.Enabled = false;
                    buttonSaveMovie.Enabled = false;
                }
            }
            catch( Exception err )
            {
                MessageBox.Show( err.ToString(), "FPV Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

            // Runs on both the success and the error path, so the wait cursor is always cleared.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Re-reads the whole file and rebuilds the route, markers, chart series and summary
        /// labels. A GPS fix is used only when it has at least MinimumSats satellites, both kinds
        /// of pressure record and a compass record have already appeared, and the decoder is ready.
        /// </summary>
        protected void CollectFlightInfos()
        {
            List<PointLatLng> gpsPositions = new List<PointLatLng>();
            List<byte> rawRecord = null;
            bool pressureSetup = false;
            bool pressureValues = false;
            bool compassSetup = false;
            bool first = true;

            PressureSensor pressureDecoder = new PressureSensor();
            CompassDecoder compassDecoder = new CompassDecoder();
            GpsDecoder gpsDecoder = new GpsDecoder();
            double initLongitude = 0;
            double initLatitude = 0;
            // If no fix is accepted, this stays at the current time and the start point stays at
            // 0,0, and both are still used for the duration label and the green marker.
            DateTime initTimeStamp = DateTime.Now;
            // Minimums start at double.MaxValue and maximums at double.MinValue, so the first
            // accepted fix sets all four bounds.
            double lonMin = double.MaxValue;
            double latMin = double.MaxValue;
            double lonMax = double.MinValue;
            double latMax = double.MinValue;

            // Returns before any chart, map or label is touched when no valid file is loaded.
            if( currentFpvFile == null || !currentFpvFile.IsValid )
                return;

            gpsDecoder.MinimumSats = FpvHelper.Properties.Settings.Default.MinimumSats;

		// New Series objects on every call drop the old points. Their names come from the check
		// box captions, so they follow any translation in the legend.
		speedSeries = new Series();
		heightSeries = new Series();
		distanceSeries = new Series();
		ascentSeries = new Series();

		speedSeries.Name = this.checkBoxSpeed.Text;
		// Speed goes on the secondary Y axis because its unit (kmh or mph) differs from the length
		// unit on the primary axis.
		speedSeries.YAxisType = AxisType.Secondary;
		heightSeries.Name = this.checkBoxHeight.Text;
		distanceSeries.Name = this.checkBoxDistance.Text;
		ascentSeries.Name = this.checkBoxAscent.Text;

		speedSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
		heightSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
		distanceSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
		ascentSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;

		angleSeries = new Series();
		Series headingSeries = new Series();

		angleSeries.Name = this.checkBoxAngle.Text;
		headingSeries.Name = "Heading";
		angleSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
		headingSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;

		this.chart1.ChartAreas[0].AxisX.Title = "Time [Seconds]";
		this.chart1.ChartAreas[0].AxisX.Minimum = 0;

        // Axis titles follow UnitsImperial alone; ApplyUnitsToCsv plays no part in the chart.
        if (FpvHelper.Properties.Settings.Default.UnitsImperial)
        {
		this.chart1.ChartAreas[0].AxisY.Title = "feet";
		this.chart1.ChartAreas[0].AxisY2.Title = "mph";
        }
        else
        {
		this.chart1.ChartAreas[0].AxisY.Title = "Meters";
		this.chart1.ChartAreas[0].AxisY2.Title = "kmh";
        }

            // Rewinds so this pass reads from the first record even after an export.
            currentFpvFile.Rewind();
            while( (rawRecord = currentFpvFile.GetNextRecord()) != null )
            {
                if( rawRecord[2] == 0x10 && rawRecord[3] == 0x3a )
                {
                    gpsDecoder.SetValues( currentFpvFile.GetRecordData(rawRecord) );
                    // The settings value is read again for each GPS record, so a change saved by
                    // the Settings dialog applies on the next call.
                    if (gpsDecoder.NumberOfSats >= FpvHelper.Properties.Settings.Default.MinimumSats)
                    {
                    if( pressureSetup && pressureValues )
                    {
                        if (compassSetup)
                        {
                        if (gpsDecoder.DecoderReady)
                        {
                            // The first accepted fix fixes the start marker and the start time for
                            // the duration.
                            if (first)
                            {
			     initLongitude = gpsDecoder.Longitude;
			     initLatitude = gpsDecoder.Latitude;
			     initTimeStamp = gpsDecoder.TimeStamp;
                               // Zeroing the decoder's MilliSeconds here makes the first chart
                               // point sit at x = 0.
                               gpsDecoder.MilliSeconds = 0;
			     first = false;
                            }

                            if (gpsDecoder.Longitude < lonMin)
                            {
                               lonMin = gpsDecoder.Longitude;
                            }

                            if (gpsDecoder.Longitude > lonMax)
                            {
                               lonMax = gpsDecoder.Longitude;
                            }

                            if (gpsDecoder.Latitude < latMin)
                            {
                               latMin = gpsDecoder.Latitude;
                            }

                            if (gpsDecoder.Latitude > latMax)
                            {
                               latMax = gpsDecoder.Latitude;
                            }

                            // Accepted positions in file order make up the route drawn on the map.
                            gpsPositions.Add(new PointLatLng(gpsDecoder.Latitude, gpsDecoder.Longitude));

				// MilliSeconds is an unsigned integer, so it is divided by 1000.0 to keep the
				// fraction. For example, 2500 ms gives 2.5.
				double seconds = gpsDecoder.MilliSeconds / 1000.0;

                            if (FpvHelper.Properties.Settings.Default.UnitsImperial)
                            {
				// Distance is treated as kilometres and scaled to metres first. For example, 0.25
				// becomes 250 m, which is about 820 ft.
				ascentSeries.Points.AddXY(seconds, Meters2Feet(gpsDecoder.Ascent));
				speedSeries.Points.AddXY(seconds, Kmh2Mph(gpsDecoder.Speed));
				heightSeries.Points.AddXY(seconds, Meters2Feet(gpsDecoder.Altitude));
				distanceSeries.Points.AddXY(seconds, Meters2Feet(gpsDecoder.Distance * 1000));
                            }
                            else
                            {
				ascentSeries.Points.AddXY(seconds, gpsDecoder.Ascent);
				speedSeries.Points.AddXY(seconds, gpsDecoder.Speed);
				heightSeries.Points.AddXY(seconds, gpsDecoder.Altitude);
				distanceSeries.Points.AddXY(seconds, gpsDecoder.Distance * 1000);
                            }

				// Angle points take the X angle of the most recent compass record before this fix.
				angleSeries.Points.AddXY(seconds, compassDecoder.XAngle);
				headingSeries.Points.AddXY(seconds, compassDecoder.Heading);
                        }
                        }
                    }
                    }
                }
                else if( rawRecord[2] == 0x85 && rawRecord[3] == 0x16 )
                {
                    pressureDecoder.SetEEPROM( currentFpvFile.GetRecordData(rawRecord) );
                    pressureSetup = true;
                }
                else if( rawRecord[2] == 0x86 && rawRecord[3] == 0x05 )
                {
                    pressureDecoder.SetUncorrectedValues( currentFpvFile.GetRecordData(rawRecord) );
                    pressureValues = true;
                }
                else if( rawRecord[2] == 0x20 && rawRecord[3] == 0x06 )
                {
                    compassDecoder.SetValues( currentFpvFile.GetRecordData(rawRecord) );
                    compassSetup = true;
                }
            }

            // Old overlays are always removed, so a previous route does not stay visible when the
            // map provider is set to none.
            this.gMapControl1.Overlays.Clear();

            if( FpvHelper.Properties.Settings.Default.MapProvider > 0 )
            {
            GMapOverlay markersOverlay = new GMapOverlay("markers");
            GMarkerGoogle marker = new GMarkerGoogle( new PointLatLng(initLatitude, initLongitude), GMarkerGoogleType.green);
            markersOverlay.Markers.Add(marker);

            // The end marker uses whatever the decoder last decoded. That is the final GPS record
            // in the file, even if it failed the filters above.
            marker = new GMarkerGoogle( new PointLatLng(gpsDecoder.Latitude, gpsDecoder.Longitude), GMarkerGoogleType.red_small);
            markersOverlay.Markers.Add(marker);

            GMapRoute route = new GMapRoute(gpsPositions, "Flight-Route");
            route.Stroke = new Pen(Color.Red, 1);

            GMapOverlay routesOverlay = new GMapOverlay("route");
            routesOverlay.Routes.Add(route);

            this.gMapControl1.Overlays.Add(routesOverlay);
            this.gMapControl1.Overlays.Add(markersOverlay);

            // The map is centred on the middle of the bounding box of the accepted fixes. For
            // example, latitudes 10 to 12 give a centre of 11. If no fix was accepted, the bounds
            // are still at double.MaxValue and double.MinValue, so the position is left as it is.
            if( gpsPositions.Count > 0 )
            this.gMapControl1.Position = new PointLatLng( ((latMax-latMin)/2) + latMin, ((lonMax-lonMin)/2) + lonMin );
            // Fits the zoom and centre to the route overlay after the bounding-box centre set
            // above.
            this.gMapControl1.ZoomAndCenterRoutes(routesOverlay.Id);
            }

	    // Puts the rebuilt series on the chart according to the current check boxes.
	    this.DisplayCharts();

            // The summary values are read from the decoder after the full pass. The "0." format
            // rounds to a whole number; for example, MaxDistance 0.3 gives 300 m, or 984 ft.
            if (FpvHelper.Properties.Settings.Default.UnitsImperial)
            {
            labelDistance.Text =      this.labelDistance.Tag + " " + Meters2Feet(gpsDecoder.TravelDistance * 1000).ToString("0.") + "ft";
            labelMaxDistance.Text =   this.labelMaxDistance.Tag + " " + Meters2Feet(gpsDecoder.MaxDistance * 1000).ToString("0.") + "ft";
            labelMaxSpeed.Text =      this.labelMaxSpeed.Tag + " " + Kmh2Mph(gpsDecoder.MaxSpeed).ToString("0.00") + "mph";
            labelMaxAscent.Text =     this.labelMaxAscent.Tag + " " + Meters2Feet(gpsDecoder.MaxAscent).ToString("0.") + "ft";
            labelMaxHeight.Text =     this.labelMaxHeight.Tag + " " + Meters2Feet(gpsDecoder.MaxAltitude).ToString("0.") + "ft";
            }
            else
            {
            labelDistance.Text =      this.labelDistance.Tag + " " + gpsDecoder.TravelDistance.ToString("0.00") + "km";
            labelMaxDistance.Text =   this.labelMaxDistance.Tag + " " + (gpsDecoder.MaxDistance * 1000).ToString("0.") + "m";
            labelMaxSpeed.Text =      this.labelMaxSpeed.Tag + " " + gpsDecoder.MaxSpeed.ToString("0.0") + "kmh";
            labelMaxAscent.Text =     this.labelMaxAscent.Tag + " " + gpsDecoder.MaxAscent.ToString("0.") + "m";
            labelMaxHeight.Text =     this.labelMaxHeight.Tag + " " + gpsDecoder.MaxAltitude.ToString("0.") + "m";
            }
            // Duration runs from the first accepted fix to the last decoded GPS timestamp. The "c"
            // format gives hh:mm:ss, for example 00:05:30, with a day part only past 24 hours.
            labelDuration.Text =      this.labelDuration.Tag + " " + (gpsDecoder.TimeStamp - initTimeStamp).ToString("c");
        }

	/// <summary>
	/// Rebuilds the chart's series list from the check boxes in a fixed order (ascent, height,
	/// speed, distance, angle) without re-reading the file.
	/// </summary>
	protected void DisplayCharts()
	{
	this.chart1.Series.Clear();
	if (this.checkBoxAscent.Checked)
		chart1.Series.Add(ascentSeries);

	if (this.checkBoxHeight.Checked)
		chart1.Series.Add(heightSeries);

	if (this.checkBoxSpeed.Checked)
		chart1.Series.Add(speedSeries);

	if (this.checkBoxDistance.Checked)
		chart1.Series.Add(distanceSeries);

	if (this.checkBoxAngle.Checked)
		chart1.Series.Add(angleSeries);
	}

        /// <summary>
        /// Called at the start of both CSV exports so the time offset from a previous export is not
        /// reused.
        /// </summary>
        protected void ResetExportHelpers()
        {
            lastKmlAltitude = "";
            lastKmlLongitude = "";
            lastKmlLatitude = "";
            firstCSV = true;
            msOffset = 0;
        }

        /// <summary>
        /// Appends one CSV row in the same column order as the header written by the caller.
        /// </summary>
        protected void WriteCSVRecord(List<string> targetList, GpsDecoder Gps, PressureSensor Sensor)
        {
            // Clones the current culture so its decimal separator can be set to "." without
            // affecting the UI. This keeps commas only as field separators in user cultures such
            // as German.
            CultureInfo userCulture = CultureInfo.CurrentCulture.Clone() as CultureInfo;
            userCulture.NumberFormat.NumberDecimalSeparator = ".";
            // The first row's MilliSeconds becomes the offset, so its elapsed time is 0.
            ulong time = Gps.MilliSeconds;
            if ( firstCSV )
            {
            	msOffset = time;
            	firstCSV = false;
            }

	    string output;
            // Same unit test as the header. In this branch temperature is converted to Fahrenheit,
            // and speeds keep two decimals.
            if (!Settings.Default.ApplyUnitsToCsv || Settings.Default.UnitsImperial)
            {
            // The UTC column is the timestamp to the second plus the elapsed milliseconds modulo
            // 1000. For example, an elapsed 12345 ms gives a time column of 12345 and a suffix of
            // ".345". The local datetime column is left empty.
            output = String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}", 
            			   Gps.Latitude.ToString("0.000000",userCulture),
            			   Gps.Longitude.ToString("0.000000",userCulture),
            			   (Meters2Feet(Gps.Altitude)).ToString("0.",userCulture),
            			   (Meters2Feet(Gps.Ascent)).ToString("0.",userCulture),
            			   (Kmh2Mph(Gps.Speed)).ToString("0.00",userCulture),
            			   (Meters2Feet(Gps.Distance * 1000)).ToString("0.",userCulture),
            			   (Meters2Feet(Gps.MaxAltitude)).ToString("0.",userCulture),
            			   (Meters2Feet(Gps.MaxAscent)).ToString("0.",userCulture),
            			   (Kmh2Mph(Gps.MaxSpeed)).ToString("0.00",userCulture),
            			   (Meters2Feet(Gps.MaxDistance * 1000)).ToString("0.",userCulture),
            			   Gps.MilliSeconds-msOffset, 
            			   Gps.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss") + "." + ((Gps.MilliSeconds-msOffset) % 1000).ToString("000"),
            			   "",
            			   Gps.NumberOfSats.ToString("00"),
            			   Sensor.Pressure,
            			   (Celsius2Farenheit(Sensor.Temperature)).ToString("0.00",userCulture));
            }
            else
            {
            // Metric branch: values written as decoded, distances scaled from kilometres to
            // metres, and current speed rounded to one decimal.
            output = String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}", 
            			   Gps.Latitude.ToString("0.000000",userCulture),
            			   Gps.Longitude.ToString("0.000000",userCulture),
            			   Gps.Altitude.ToString("0.",userCulture),
            			   Gps.Ascent.ToString("0.",userCulture),
            			   Gps.Speed.ToString("0.0",userCulture),
            			   (Gps.Distance * 1000).ToString("0.",userCulture),
            			   Gps.MaxAltitude.ToString("0.",userCulture),
            			   Gps.MaxAscent.ToString("0.",userCulture),
            			   Gps.MaxSpeed.ToString("0.00",userCulture),
            			   (Gps.MaxDistance * 1000).ToString("0.",userCulture),
            			   Gps.MilliSeconds-msOffset, 
            			   Gps.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss") + "." + ((Gps.MilliSeconds-msOffset) % 1000).ToString("000"),
            			   "",
            			   Gps.NumberOfSats.ToString("00"),
            			   Sensor.Pressure,
            			   Sensor.Temperature.ToString("0.00",userCulture));
            }
            targetList.Add( output );
        }

        /// <summary>
        /// Same as WriteCSVRecord, with four compass columns appended, and it shares the msOffset
        /// and firstCSV state with it.
        /// </summary>
        protected void WriteCSVRecordEx(List<string> targetList, GpsDecoder Gps, PressureSensor Sensor, CompassDecoder Compass)
        {
            CultureInfo userCulture = CultureInfo.CurrentCulture.Clone() as CultureInfo;
            userCulture.NumberFormat.NumberDecimalSeparator = ".";
            ulong time = Gps.MilliSeconds;
            if ( firstCSV )
            {
            	msOffset = time;
            	firstCSV = false;
            }

	    string output;
            if (!Settings.Default.ApplyUnitsToCsv || Settings.Default.UnitsImperial)
            {
            // The ",3" alignments right-pad the three angles to width 3, so an angle of 7 is
            // written as "  7". Heading is rounded to a whole number.
            output = String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16,3},{17,3},{18,3},{19}",
            			   Gps.Latitude.ToString("0.000000",userCulture),
            			   Gps.Longitude.ToString("0.000000",userCulture),
            			   (Meters2Feet(Gps.Altitude)).ToString("0.",userCulture),
            			   (Meters2Feet(Gps.Ascent)).ToString("0.",userCulture),
            			   (Kmh2Mph(Gps.Speed)).ToString("0.00",userCulture),
            			   (Meters2Feet(Gps.Distance * 1000)).ToString("0.",userCulture),
            			   (Meters2Feet(Gps.MaxAltitude)).ToString("0.",userCulture),
            			   (Meters2Feet(Gps.MaxAscent)).ToString("0.",userCulture),
            			   (Kmh2Mph(Gps.MaxSpeed)).ToString("0.00",userCulture),
            			   (Meters2Feet(Gps.MaxDistance * 1000)).ToString("0.",userCulture),
            			   Gps.MilliSeconds-msOffset, 
            			   Gps.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss") + "." + ((Gps.MilliSeconds-msOffset) % 1000).ToString("000"),
            			   "",
            			   Gps.NumberOfSats.ToString("00"),
            			   Sensor.Pressure,
            			   (Celsius2Farenheit(Sensor.Temperature)).ToString("0.00",userCulture),
            			   Compass.XAngle,
            			   Compass.YAngle,
            			   Compass.ZAngle,
            			   (Compass.Heading).ToString("0.",userCulture));
            }
            else
            {
            output = String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16,3},{17,3},{18,3},{19}",
            			   Gps.Latitude.ToString("0.000000",userCulture),
            			   Gps.Longitude.ToString("0.000000",userCulture),
            			   Gps.Altitude.ToString("0.",userCulture),
            			   Gps.Ascent.ToString("0.",userCulture),
            			   Gps.Speed.ToString("0.0",userCulture),
            			   (Gps.Distance * 1000).ToString("0.",userCulture),
            			   Gps.MaxAltitude.ToString("0.",userCulture),
            			   Gps.MaxAscent.ToString("0.",userCulture),
            			   Gps.MaxSpeed.ToString("0.00",userCulture),
            			   (Gps.MaxDistance * 1000).ToString("0.",userCulture),
            			   Gps.MilliSeconds-msOffset, 
            			   Gps.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss") + "." + ((Gps.MilliSeconds-msOffset) % 1000).ToString("000"),
            			   "",
            			   Gps.NumberOfSats.ToString("00"),
            			   Sensor.Pressure,
            			   Sensor.Temperature.ToString("0.00",userCulture),
            			   Compass.XAngle,
            			   Compass.YAngle,
            			   Compass.ZAngle,
            			   Compass.Heading.ToString("0.",userCulture));
            }
            targetList.Add( output );
        }

        /// <summary>
        /// Appends one KML coordinate line, in longitude, latitude, altitude order, to both lists.
        /// </summary>
        protected void WriteKMLRecord(List<string> targetList, List<string> copyList, GpsDecoder Gps)
        {
            CultureInfo userCulture = CultureInfo.CurrentCulture.Clone() as CultureInfo;
            userCulture.NumberFormat.NumberDecimalSeparator = ".";
            string lonVal, latVal, alt, output;
            lonVal = Gps.Longitude.ToString("0.00000",userCulture);
            latVal = Gps.Latitude.ToString("0.00000",userCulture);
            alt = Gps.Altitude.ToString("0.00",userCulture);
            // Duplicates are judged on the rounded strings. Two fixes that differ only in the
            // sixth decimal of latitude produce a single point.
            if (alt == lastKmlAltitude && lonVal == lastKmlLongitude && latVal == lastKmlLatitude)
                return;

            lastKmlAltitude = alt;
            lastKmlLongitude = lonVal;
            lastKmlLatitude = latVal;
            output = "";
            output = string.Format("           {0},{1},{2}", lonVal, latVal, alt);

            targetList.Add( output );
            copyList.Add( output );
        }

        /// <summary>
        /// Opens the KML document and the track placemark. Its line colour FF00FF00 is KML's
        /// aabbggrr form for opaque green, and absolute altitude draws the track at the recorded
        /// height.
        /// </summary>
        protected void WriteKMLHeader( List<string> targetList, string name )
        {
            targetList.Add( @"<?xml version=""1.0"" encoding=""UTF-8""?>" );
            targetList.Add( @"<kml xmlns=""http://www.opengis.net/kml/2.2"">" );
            targetList.Add( @" <Document>" );
            targetList.Add( @"   <Placemark>" );
            targetList.Add( @"     <name>" + name + " [TRACK]</name>" );
            targetList.Add( @"     <Style>" );
            targetList.Add( @"       <LineStyle>" );
            targetList.Add( @"         <color>FF00FF00</color>" );
            targetList.Add( @"         <width>4</width>" );
            targetList.Add( @"       </LineStyle>" );
            targetList.Add( @"     </Style>" );
            targetList.Add( @"     <MultiGeometry>" );
            targetList.Add( @"       <LineString>" );
            targetList.Add( @"         <altitudeMode>absolute</altitudeMode>" );
            targetList.Add( @"         <coordinates>" );
        }

        /// <summary>
        /// Closes the track's coordinate list and opens a second placemark. It is drawn
        /// semi-transparent black (80000000), clamped to the ground, and reuses the mission name
        /// with a [SHADOW] suffix.
        /// </summary>
        protected void WriteKMLInterim(List<string> targetList, string name)
        {
            targetList.Add( @"         </coordinates>" );
            targetList.Add( @"         <tessellate>0</tessellate>" );
            targetList.Add( @"       </LineString>" );
            targetList.Add( @"     </MultiGeometry>" );
            targetList.Add( @"   </Placemark>" );
            targetList.Add( @"" );
            targetList.Add( @"   <Placemark>" );
            targetList.Add( @"     <name>" + name + " [SHADOW]</name>" );
            targetList.Add( @"     <Style>" );
            targetList.Add( @"       <LineStyle>" );
            targetList.Add( @"         <color>80000000</color>" );
            targetList.Add( @"         <width>4</width>" );
            targetList.Add( @"       </LineStyle>" );
            targetList.Add( @"     </Style>" );
            targetList.Add( @"     <MultiGeometry>" );
            targetList.Add( @"       <LineString>" );
            targetList.Add( @"         <altitudeMode>clampToGround</altitudeMode>" );
            targetList.Add( @"         <coordinates>" );
        }

        /// <summary>
        /// Closes the shadow placemark and the document. Tessellate 1 lets the clamped shadow line
        /// follow the terrain.
        /// </summary>
        protected void WriteKMLTrailer( List<string> targetList )
        {
            targetList.Add( @"         </coordinates>" );
            targetList.Add( @"         <tessellate>1</tessellate>" );
            targetList.Add( @"       </LineString>" );
            targetList.Add( @"     </MultiGeometry>" );
            targetList.Add( @"   </Placemark>" );
            targetList.Add( @" </Document>" );
            targetList.Add( @"</kml>" );
        }

        /// <summary>
        /// One metre is 3.2808399 feet, so 100 m gives about 328.08 ft.
        /// </summary>
        protected double Meters2Feet(double meters)
        {
        return meters * 3.28083990;
        }

        /// <summary>
        /// One km/h is 0.621371192 mph, so 100 kmh gives about 62.14 mph.
        /// </summary>
        protected double Kmh2Mph(double kmh)
        {
        return kmh * 0.621371192;
        }

        /// <summary>
        /// For example, 20 °C gives 20 × 9/5 + 32 = 68 °F.
        /// </summary>
        protected double Celsius2Farenheit(double celsius)
        {
        return (celsius * 9.0/5.0) + 32.0;
        }

        /// <summary>
        /// Only radioButton2 raises this, but both buttons share a group, so checking either one
        /// changes radioButton2 and fires it. Exactly one of the map and the graph panel is then
        /// visible.
        /// </summary>
        private void radioButton2_CheckedChanged( object sender, EventArgs e )
        {
            this.gMapControl1.Visible = this.radioButton1.Checked;
            this.panel1.Visible = this.radioButton2.Checked;
        }

	/// <summary>
	/// Saves a snapshot of the main map as currently shown; the image is disposed after saving.
	/// </summary>
	private void MapCopyToFile(string filename)
        {
            using (Image img1 = gMapControl1.ToImage())
            {
            // The extension picks the encoding; any other extension gets PNG.
            string ext = Path.GetExtension(filename).ToLowerInvariant();
            // The extension is compared in lower case, so "track.JPG" is saved as JPEG, while
            // ".jpeg" falls through to PNG.
            img1.Save(filename, ext == ".jpg" ? System.Drawing.Imaging.ImageFormat.Jpeg : ext == ".bmp" ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// Gives the second map the same world view setup as gMapControl1_Load: position 0,0, zoom
        /// 2 and left-button dragging.
        /// </summary>
        private void gMapControl2_Load(object sender, EventArgs e)
        {
            gMapControl2.Position = new GMap.NET.PointLatLng( 0, 0 );
            gMapControl2.Zoom = 2;
            gMapControl2.ShowCenter = false;
            gMapControl2.DragButton = System.Windows.Forms.MouseButtons.Left;
        }

        /// <summary>
        /// Shared by all five chart check boxes, so toggling any of them just re-runs DisplayCharts
        /// on the existing series.
        /// </summary>
        private void OnChartItemChanged(object sender, EventArgs e)
        {
	    this.DisplayCharts();
        }
    }
}
