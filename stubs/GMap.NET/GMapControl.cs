// Stand-in for the GMap.NET WinForms map control. It loads no tiles: it fills its area with
// EmptyTileColor and draws the overlays' routes and markers on it, placed by Position and Zoom
// (Web Mercator, 256-pixel tiles).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions { DontShow, ShowAlways, ShowOnModifierKey }

    public enum ScaleModes { Integer, Fractional, Dynamic }

    public class GMapControl : UserControl
    {
        public GMapControl()
        {
            Overlays = new List<GMapOverlay>();
            EmptyTileColor = Color.Navy;
            MinZoom = 2;
            MaxZoom = 17;
            DoubleBuffered = true;
        }

        public GMapProvider MapProvider { get; set; }
        public PointLatLng Position { get; set; }
        public double Zoom { get; set; }
        public int MinZoom { get; set; }
        public int MaxZoom { get; set; }
        public bool ShowCenter { get; set; }
        public MouseButtons DragButton { get; set; }
        public List<GMapOverlay> Overlays { get; private set; }
        public Color EmptyTileColor { get; set; }
        public float Bearing { get; set; }
        public bool CanDragMap { get; set; }
        public bool GrayScaleMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public bool MarkersEnabled { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool NegativeMode { get; set; }
        public bool PolygonsEnabled { get; set; }
        public int RetryLoadTile { get; set; }
        public bool RoutesEnabled { get; set; }
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool ShowTileGridLines { get; set; }

        /// <summary>
        /// Centres the view on the bounds of the overlay's routes and takes the largest zoom within
        /// MinZoom..MaxZoom at which they fit. Returns false when the overlay holds no route point.
        /// </summary>
        public bool ZoomAndCenterRoutes(string overlayId)
        {
            List<PointLatLng> points = Overlays.Where(o => o.Id == overlayId).SelectMany(o => o.Routes).SelectMany(r => r.Points).ToList();
            if (points.Count == 0) return false;

            double latMin = points.Min(p => p.Lat), latMax = points.Max(p => p.Lat);
            double lngMin = points.Min(p => p.Lng), lngMax = points.Max(p => p.Lng);
            Position = new PointLatLng((latMin + latMax) / 2, (lngMin + lngMax) / 2);

            var low = Project(new PointLatLng(latMin, lngMin));
            var high = Project(new PointLatLng(latMax, lngMax));
            int zoom = MaxZoom;
            while (zoom > MinZoom && (Math.Abs(high.X - low.X) * Scale(zoom) > Width || Math.Abs(high.Y - low.Y) * Scale(zoom) > Height))
                zoom--;
            Zoom = zoom;
            Invalidate();
            return true;
        }

        /// <summary>Returns what the control shows.</summary>
        public Image ToImage()
        {
            Bitmap image = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(image))
            {
                Draw(g);
            }
            return image;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
            base.OnPaint(e);
        }

        protected void Draw(Graphics g)
        {
            // No tiles are fetched and MapProvider is never read: the whole area takes
            // EmptyTileColor, where the library paints the provider's map tiles.
            g.Clear(EmptyTileColor);
            foreach (GMapOverlay overlay in Overlays)
            {
                foreach (GMapRoute route in overlay.Routes)
                {
                    // Routes are drawn whether or not RoutesEnabled is set, and the view is not
                    // turned by Bearing; the library applies both.
                    if (route.Points.Count > 1) g.DrawLines(route.Stroke, route.Points.Select(ToLocal).ToArray());
                }
                foreach (GMapMarker marker in overlay.Markers)
                {
                    // Each marker becomes an 8-pixel dot of its colour even with MarkersEnabled
                    // off, where the library draws the marker's own image and honours that flag.
                    PointF at = ToLocal(marker.Position);
                    using (Brush brush = new SolidBrush(marker.Color))
                    {
                        g.FillEllipse(brush, at.X - 4, at.Y - 4, 8, 8);
                    }
                }
            }
        }

        /// <summary>Pixel of a point within the control, the view's Position in the middle.</summary>
        protected PointF ToLocal(PointLatLng point)
        {
            var p = Project(point);
            var centre = Project(Position);
            double scale = Scale(Zoom);
            return new PointF((float)((p.X - centre.X) * scale + Width / 2.0), (float)((p.Y - centre.Y) * scale + Height / 2.0));
        }

        protected static double Scale(double zoom)
        {
            return 256 * Math.Pow(2, zoom);
        }

        /// <summary>Web Mercator position in the world square 0..1 (0,0 at 180° W and about 85° N).</summary>
        protected static (double X, double Y) Project(PointLatLng point)
        {
            double sin = Math.Sin(point.Lat * Math.PI / 180);
            return ((point.Lng + 180) / 360, 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI));
        }
    }

    public class GMapOverlay
    {
        public GMapOverlay(string id)
        {
            Id = id;
            Markers = new List<GMapMarker>();
            Routes = new List<GMapRoute>();
        }

        public string Id { get; private set; }
        public List<GMapMarker> Markers { get; private set; }
        public List<GMapRoute> Routes { get; private set; }
    }

    public class GMapRoute
    {
        public GMapRoute(IEnumerable<PointLatLng> points, string name)
        {
            Points = new List<PointLatLng>(points);
            Name = name;
            Stroke = new Pen(Color.MidnightBlue, 2);
        }

        public List<PointLatLng> Points { get; private set; }
        public string Name { get; private set; }
        public Pen Stroke { get; set; }
    }

    public abstract class GMapMarker
    {
        protected GMapMarker(PointLatLng position, Color color)
        {
            Position = position;
            Color = color;
        }

        public PointLatLng Position { get; set; }
        public Color Color { get; private set; }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType { green, red_small }

    /// <summary>Drawn as a small dot of its colour.</summary>
    public class GMarkerGoogle : GMapMarker
    {
        public GMarkerGoogle(PointLatLng position, GMarkerGoogleType type)
            : base(position, type == GMarkerGoogleType.green ? Color.Lime : Color.Red)
        {
        }
    }
}
