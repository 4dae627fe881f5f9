namespace FpvHelper {
    partial class Form1 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, 3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(2D, 5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(4D, 2D);
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(2D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(3D, 2D);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.gMapControl1 = new GMap.NET.WindowsForms.GMapControl();
            this.groupBoxActions = new System.Windows.Forms.GroupBox();
            this.buttonSaveMovie = new System.Windows.Forms.Button();
            this.buttonSaveImage = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.buttonExportKml = new System.Windows.Forms.Button();
            this.buttonExportCSVEx = new System.Windows.Forms.Button();
            this.buttonExportCSV = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelMaxDistance = new System.Windows.Forms.Label();
            this.labelMaxAscent = new System.Windows.Forms.Label();
            this.labelMaxSpeed = new System.Windows.Forms.Label();
            this.labelDistance = new System.Windows.Forms.Label();
            this.labelMaxHeight = new System.Windows.Forms.Label();
            this.labelErrors = new System.Windows.Forms.Label();
            this.labelRecordCount = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.gMapControl2 = new GMap.NET.WindowsForms.GMapControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxAngle = new System.Windows.Forms.CheckBox();
            this.checkBoxDistance = new System.Windows.Forms.CheckBox();
            this.checkBoxSpeed = new System.Windows.Forms.CheckBox();
            this.checkBoxHeight = new System.Windows.Forms.CheckBox();
            this.checkBoxAscent = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBoxActions.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gMapControl1
            // 
            this.gMapControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gMapControl1.Bearing = 0F;
            this.gMapControl1.CanDragMap = true;
            this.gMapControl1.EmptyTileColor = System.Drawing.Color.Navy;
            this.gMapControl1.GrayScaleMode = false;
            this.gMapControl1.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.gMapControl1.LevelsKeepInMemmory = 5;
            this.gMapControl1.Location = new System.Drawing.Point(6, 3);
            this.gMapControl1.MarkersEnabled = true;
            this.gMapControl1.MaxZoom = 20;
            this.gMapControl1.MinZoom = 1;
            this.gMapControl1.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.gMapControl1.Name = "gMapControl1";
            this.gMapControl1.NegativeMode = false;
            this.gMapControl1.PolygonsEnabled = true;
            this.gMapControl1.RetryLoadTile = 0;
            this.gMapControl1.RoutesEnabled = true;
            this.gMapControl1.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.gMapControl1.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.gMapControl1.ShowTileGridLines = false;
            this.gMapControl1.Size = new System.Drawing.Size(153, 137);
            this.gMapControl1.TabIndex = 0;
            this.gMapControl1.Zoom = 18D;
            this.gMapControl1.Load += new System.EventHandler(this.gMapControl1_Load);
            // 
            // groupBoxActions
            // 
            this.groupBoxActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxActions.Controls.Add(this.buttonSaveMovie);
            this.groupBoxActions.Controls.Add(this.buttonSaveImage);
            this.groupBoxActions.Controls.Add(this.comboBox1);
            this.groupBoxActions.Controls.Add(this.buttonExportKml);
            this.groupBoxActions.Controls.Add(this.buttonExportCSVEx);
            this.groupBoxActions.Controls.Add(this.buttonExportCSV);
            this.groupBoxActions.Controls.Add(this.buttonLoad);
            this.groupBoxActions.Location = new System.Drawing.Point(12, 12);
            this.groupBoxActions.Name = "groupBoxActions";
            this.groupBoxActions.Size = new System.Drawing.Size(834, 49);
            this.groupBoxActions.TabIndex = 1;
            this.groupBoxActions.TabStop = false;
            this.groupBoxActions.Text = "Actions";
            // 
            // buttonSaveMovie
            // 
            this.buttonSaveMovie.Enabled = false;
            this.buttonSaveMovie.Location = new System.Drawing.Point(524, 19);
            this.buttonSaveMovie.Name = "buttonSaveMovie";
            this.buttonSaveMovie.Size = new System.Drawing.Size(92, 23);
            this.buttonSaveMovie.TabIndex = 6;
            this.buttonSaveMovie.Text = "Create Movie";
            this.buttonSaveMovie.UseVisualStyleBackColor = true;
            this.buttonSaveMovie.Visible = false;
            // 
            // buttonSaveImage
            // 
            this.buttonSaveImage.Location = new System.Drawing.Point(410, 19);
            this.buttonSaveImage.Name = "buttonSaveImage";
            this.buttonSaveImage.Size = new System.Drawing.Size(92, 23);
            this.buttonSaveImage.TabIndex = 5;
            this.buttonSaveImage.Text = "Save Image";
            this.toolTip1.SetToolTip(this.buttonSaveImage, "Export the map as shown");
            this.buttonSaveImage.UseVisualStyleBackColor = true;
            this.buttonSaveImage.Click += new System.EventHandler(this.buttonSaveImage_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(707, 19);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 4;
            this.toolTip1.SetToolTip(this.comboBox1, "Select the map provider you like");
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // buttonExportKml
            // 
            this.buttonExportKml.Enabled = false;
            this.buttonExportKml.Location = new System.Drawing.Point(297, 19);
            this.buttonExportKml.Name = "buttonExportKml";
            this.buttonExportKml.Size = new System.Drawing.Size(92, 23);
            this.buttonExportKml.TabIndex = 3;
            this.buttonExportKml.Text = "Export KML";
            this.toolTip1.SetToolTip(this.buttonExportKml, "Export flight log as a kml file, for import in GoogleEarth.");
            this.buttonExportKml.UseVisualStyleBackColor = true;
            this.buttonExportKml.Click += new System.EventHandler(this.buttonExportKml_Click);
            // 
            // buttonExportCSVEx
            // 
            this.buttonExportCSVEx.Enabled = false;
            this.buttonExportCSVEx.Location = new System.Drawing.Point(199, 19);
            this.buttonExportCSVEx.Name = "buttonExportCSVEx";
            this.buttonExportCSVEx.Size = new System.Drawing.Size(92, 23);
            this.buttonExportCSVEx.TabIndex = 2;
            this.buttonExportCSVEx.Text = "Export CSV-EX";
            this.toolTip1.SetToolTip(this.buttonExportCSVEx, "Export flight log as a table in CSV format. This variant also includes compass data");
            this.buttonExportCSVEx.UseVisualStyleBackColor = true;
            this.buttonExportCSVEx.Click += new System.EventHandler(this.buttonExportCSVEx_Click);
            // 
            // buttonExportCSV
            // 
            this.buttonExportCSV.Enabled = false;
            this.buttonExportCSV.Location = new System.Drawing.Point(101, 19);
            this.buttonExportCSV.Name = "buttonExportCSV";
            this.buttonExportCSV.Size = new System.Drawing.Size(92, 23);
            this.buttonExportCSV.TabIndex = 1;
            this.buttonExportCSV.Text = "Export CSV";
            this.toolTip1.SetToolTip(this.buttonExportCSV, "Export flight log as a table in CSV format");
            this.buttonExportCSV.UseVisualStyleBackColor = true;
            this.buttonExportCSV.Click += new System.EventHandler(this.buttonExportCSV_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(6, 19);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 0;
            this.buttonLoad.Text = "Load";
            this.toolTip1.SetToolTip(this.buttonLoad, "Opens a dialog to load a fpv file (Flytrex flight log)");
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.labelDuration);
            this.groupBox2.Controls.Add(this.labelMaxDistance);
            this.groupBox2.Controls.Add(this.labelMaxAscent);
            this.groupBox2.Controls.Add(this.labelMaxSpeed);
            this.groupBox2.Controls.Add(this.labelDistance);
            this.groupBox2.Controls.Add(this.labelMaxHeight);
            this.groupBox2.Controls.Add(this.labelErrors);
            this.groupBox2.Controls.Add(this.labelRecordCount);
            this.groupBox2.Location = new System.Drawing.Point(12, 67);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(834, 73);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Flytlog";
            this.toolTip1.SetToolTip(this.groupBox2, "This area will hold information about your flight with gps information of at leas" +
        "t 6 sats");
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(707, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(54, 17);
            this.radioButton2.TabIndex = 9;
            this.radioButton2.Text = "Graph";
            this.toolTip1.SetToolTip(this.radioButton2, "Displays a graph with major values changing over time");
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(707, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(46, 17);
            this.radioButton1.TabIndex = 8;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Map";
            this.toolTip1.SetToolTip(this.radioButton1, "Displays the map with the flight route");
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // labelDuration
            // 
            this.labelDuration.Location = new System.Drawing.Point(484, 16);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(170, 13);
            this.labelDuration.TabIndex = 7;
            this.labelDuration.Text = "Duration:";
            this.toolTip1.SetToolTip(this.labelDuration, "This is the duration of the flight, where GPS data where available with more than" +
        " 6 sats");
            // 
            // labelMaxDistance
            // 
            this.labelMaxDistance.Location = new System.Drawing.Point(484, 40);
            this.labelMaxDistance.Name = "labelMaxDistance";
            this.labelMaxDistance.Size = new System.Drawing.Size(170, 13);
            this.labelMaxDistance.TabIndex = 6;
            this.labelMaxDistance.Text = "Max distance:";
            this.toolTip1.SetToolTip(this.labelMaxDistance, "The maximum distance from the flight start point");
            // 
            // labelMaxAscent
            // 
            this.labelMaxAscent.Location = new System.Drawing.Point(132, 40);
            this.labelMaxAscent.Name = "labelMaxAscent";
            this.labelMaxAscent.Size = new System.Drawing.Size(170, 13);
            this.labelMaxAscent.TabIndex = 5;
            this.labelMaxAscent.Text = "Max Ascent:";
            this.toolTip1.SetToolTip(this.labelMaxAscent, "This is the maximum ascent during the flight");
            // 
            // labelMaxSpeed
            // 
            this.labelMaxSpeed.Location = new System.Drawing.Point(308, 16);
            this.labelMaxSpeed.Name = "labelMaxSpeed";
            this.labelMaxSpeed.Size = new System.Drawing.Size(170, 13);
            this.labelMaxSpeed.TabIndex = 4;
            this.labelMaxSpeed.Text = "Max Speed:";
            this.toolTip1.SetToolTip(this.labelMaxSpeed, "This is the maximum speed you reached during the flight");
            // 
            // labelDistance
            // 
            this.labelDistance.Location = new System.Drawing.Point(308, 40);
            this.labelDistance.Name = "labelDistance";
            this.labelDistance.Size = new System.Drawing.Size(170, 13);
            this.labelDistance.TabIndex = 3;
            this.labelDistance.Text = "Travel distance:";
            this.toolTip1.SetToolTip(this.labelDistance, "This is the covered distance of your flight");
            // 
            // labelMaxHeight
            // 
            this.labelMaxHeight.Location = new System.Drawing.Point(132, 16);
            this.labelMaxHeight.Name = "labelMaxHeight";
            this.labelMaxHeight.Size = new System.Drawing.Size(170, 13);
            this.labelMaxHeight.TabIndex = 2;
            this.labelMaxHeight.Text = "Max Altitude:";
            this.toolTip1.SetToolTip(this.labelMaxHeight, "This is the maximum altitude you reached during flight");
            // 
            // labelErrors
            // 
            this.labelErrors.Location = new System.Drawing.Point(6, 40);
            this.labelErrors.Name = "labelErrors";
            this.labelErrors.Size = new System.Drawing.Size(120, 13);
            this.labelErrors.TabIndex = 1;
            this.labelErrors.Text = "Errors:";
            this.toolTip1.SetToolTip(this.labelErrors, "The number of errors found within the file");
            // 
            // labelRecordCount
            // 
            this.labelRecordCount.Location = new System.Drawing.Point(6, 16);
            this.labelRecordCount.Name = "labelRecordCount";
            this.labelRecordCount.Size = new System.Drawing.Size(120, 13);
            this.labelRecordCount.TabIndex = 0;
            this.labelRecordCount.Text = "Records:";
            this.toolTip1.SetToolTip(this.labelRecordCount, "The number of valid records within the flight log file");
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 26);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Legend = "Legend1";
            series2.Name = "Series2";
            series2.Points.Add(dataPoint4);
            series2.Points.Add(dataPoint5);
            series2.Points.Add(dataPoint6);
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Size = new System.Drawing.Size(822, 129);
            this.chart1.TabIndex = 10;
            this.chart1.Text = "chart1";
            // 
            // gMapControl2
            // 
            this.gMapControl2.Bearing = 0F;
            this.gMapControl2.CanDragMap = true;
            this.gMapControl2.EmptyTileColor = System.Drawing.Color.Navy;
            this.gMapControl2.GrayScaleMode = false;
            this.gMapControl2.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.gMapControl2.LevelsKeepInMemmory = 5;
            this.gMapControl2.Location = new System.Drawing.Point(165, 3);
            this.gMapControl2.MarkersEnabled = true;
            this.gMapControl2.MaxZoom = 2;
            this.gMapControl2.MinZoom = 2;
            this.gMapControl2.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.gMapControl2.Name = "gMapControl2";
            this.gMapControl2.NegativeMode = false;
            this.gMapControl2.PolygonsEnabled = true;
            this.gMapControl2.RetryLoadTile = 0;
            this.gMapControl2.RoutesEnabled = true;
            this.gMapControl2.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.gMapControl2.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.gMapControl2.ShowTileGridLines = false;
            this.gMapControl2.Size = new System.Drawing.Size(150, 150);
            this.gMapControl2.TabIndex = 11;
            this.gMapControl2.Visible = false;
            this.gMapControl2.Zoom = 0D;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.checkBoxAngle);
            this.panel1.Controls.Add(this.checkBoxDistance);
            this.panel1.Controls.Add(this.checkBoxSpeed);
            this.panel1.Controls.Add(this.checkBoxHeight);
            this.panel1.Controls.Add(this.checkBoxAscent);
            this.panel1.Controls.Add(this.chart1);
            this.panel1.Location = new System.Drawing.Point(6, 156);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(822, 155);
            this.panel1.TabIndex = 10;
            // 
            // checkBoxAngle
            // 
            this.checkBoxAngle.AutoSize = true;
            this.checkBoxAngle.Location = new System.Drawing.Point(268, 3);
            this.checkBoxAngle.Name = "checkBoxAngle";
            this.checkBoxAngle.Size = new System.Drawing.Size(53, 17);
            this.checkBoxAngle.TabIndex = 15;
            this.checkBoxAngle.Text = "Angle";
            this.checkBoxAngle.UseVisualStyleBackColor = true;
            this.checkBoxAngle.CheckedChanged += new System.EventHandler(this.OnChartItemChanged);
            // 
            // checkBoxDistance
            // 
            this.checkBoxDistance.AutoSize = true;
            this.checkBoxDistance.Checked = true;
            this.checkBoxDistance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDistance.Location = new System.Drawing.Point(194, 3);
            this.checkBoxDistance.Name = "checkBoxDistance";
            this.checkBoxDistance.Size = new System.Drawing.Size(68, 17);
            this.checkBoxDistance.TabIndex = 14;
            this.checkBoxDistance.Text = "Distance";
            this.checkBoxDistance.UseVisualStyleBackColor = true;
            this.checkBoxDistance.CheckedChanged += new System.EventHandler(this.OnChartItemChanged);
            // 
            // checkBoxSpeed
            // 
            this.checkBoxSpeed.AutoSize = true;
            this.checkBoxSpeed.Checked = true;
            this.checkBoxSpeed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSpeed.Location = new System.Drawing.Point(131, 3);
            this.checkBoxSpeed.Name = "checkBoxSpeed";
            this.checkBoxSpeed.Size = new System.Drawing.Size(57, 17);
            this.checkBoxSpeed.TabIndex = 13;
            this.checkBoxSpeed.Text = "Speed";
            this.checkBoxSpeed.UseVisualStyleBackColor = true;
            this.checkBoxSpeed.CheckedChanged += new System.EventHandler(this.OnChartItemChanged);
            // 
            // checkBoxHeight
            // 
            this.checkBoxHeight.AutoSize = true;
            this.checkBoxHeight.Checked = true;
            this.checkBoxHeight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHeight.Location = new System.Drawing.Point(68, 3);
            this.checkBoxHeight.Name = "checkBoxHeight";
            this.checkBoxHeight.Size = new System.Drawing.Size(57, 17);
            this.checkBoxHeight.TabIndex = 12;
            this.checkBoxHeight.Text = "Height";
            this.checkBoxHeight.UseVisualStyleBackColor = true;
            this.checkBoxHeight.CheckedChanged += new System.EventHandler(this.OnChartItemChanged);
            // 
            // checkBoxAscent
            // 
            this.checkBoxAscent.AutoSize = true;
            this.checkBoxAscent.Checked = true;
            this.checkBoxAscent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAscent.Location = new System.Drawing.Point(3, 3);
            this.checkBoxAscent.Name = "checkBoxAscent";
            this.checkBoxAscent.Size = new System.Drawing.Size(59, 17);
            this.checkBoxAscent.TabIndex = 11;
            this.checkBoxAscent.Text = "Ascent";
            this.checkBoxAscent.UseVisualStyleBackColor = true;
            this.checkBoxAscent.CheckedChanged += new System.EventHandler(this.OnChartItemChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.gMapControl2);
            this.panel2.Controls.Add(this.gMapControl1);
            this.panel2.Location = new System.Drawing.Point(12, 146);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(834, 321);
            this.panel2.TabIndex = 12;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 479);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBoxActions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Fpv Log Analyser";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.groupBoxActions.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GMap.NET.WindowsForms.GMapControl gMapControl1;
        private System.Windows.Forms.GroupBox groupBoxActions;
        private System.Windows.Forms.Button buttonExportKml;
        private System.Windows.Forms.Button buttonExportCSVEx;
        private System.Windows.Forms.Button buttonExportCSV;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelErrors;
        private System.Windows.Forms.Label labelRecordCount;
        private System.Windows.Forms.Label labelMaxAscent;
        private System.Windows.Forms.Label labelMaxSpeed;
        private System.Windows.Forms.Label labelDistance;
        private System.Windows.Forms.Label labelMaxHeight;
        private System.Windows.Forms.Label labelMaxDistance;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button buttonSaveMovie;
        private System.Windows.Forms.Button buttonSaveImage;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private GMap.NET.WindowsForms.GMapControl gMapControl2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox checkBoxAngle;
        private System.Windows.Forms.CheckBox checkBoxDistance;
        private System.Windows.Forms.CheckBox checkBoxSpeed;
        private System.Windows.Forms.CheckBox checkBoxHeight;
        private System.Windows.Forms.CheckBox checkBoxAscent;
    }
}
