// The start: a console program that does Grasshopper's part and no more. It loads the plug-in
// (PrivoToInfo, then Initializer.PriorityLoad), then either lists the components or places them
// in a document, sets their inputs from text or wires them, solves them and prints the last one's
// outputs, drawn lines and runtime messages.
using System.Globalization;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using PrivoTo;
using PrivoTo.PluginInitializer;
using Rhino.Display;
using Rhino.Geometry;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var info = new PrivoToInfo();
            Console.WriteLine($"Loading {info.Name} {info.Version} by {info.AuthorName}");
            Console.WriteLine($"{new Initializer().PriorityLoad()}");
            return Run(args);
        }

        /// <summary>Lists the components, or places, solves and prints the ones named in args.</summary>
        public static int Run(string[] args)
        {
            if (args.Length == 0)
            {
                foreach (var c in Components())
                    Console.WriteLine($"{c.Category} / {c.SubCategory} / {c.Name} ({c.NickName})");
                return 0;
            }
            var component = Solve(args[0], args.Skip(1).ToArray());
            foreach (var output in component.Params.Output)
            {
                Console.WriteLine($"{output.Name} ({output.NickName}):");
                foreach (var (path, items) in output.VolatileData.BranchesWithPaths())
                    foreach (var item in items)
                        Console.WriteLine($"  {path} {item}");
            }
            component.DrawViewportWires(new GH_PreviewArgs(new DisplayPipeline(Console.Out)));
            foreach (var (level, text) in component.AllRuntimeMessages)
                Console.WriteLine($"{level}: {text}");
            return 0;
        }

        public static IEnumerable<GH_Component> Components() =>
            typeof(PrivoToInfo).Assembly.GetTypes()
                .Where(t => typeof(GH_Component).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (GH_Component)Activator.CreateInstance(t))
                .OrderBy(c => c.SubCategory).ThenBy(c => c.Name);

        /// <summary>
        /// Places the component named (or nicknamed) in a new document, sets each "input=value"
        /// (several items of a list input separated by '|') and solves the document. A lone "+"
        /// places the next component, with its own inputs; "input=@Component:Output" wires that
        /// output of a component placed before. The last component placed is returned.
        /// </summary>
        public static GH_Component Solve(string name, params string[] inputs)
        {
            var document = new GH_Document();
            Instances.ActiveCanvas.Document = document;
            var placed = new List<GH_Component>();
            var args = inputs.Prepend(name).ToList();
            for (int i = 0; i < args.Count; i++)
            {
                if (args[i] == "+") continue;
                if (i == 0 || args[i - 1] == "+")
                {
                    placed.Add(Find(Components(), args[i], "component"));
                    document.AddObject(placed[^1], false);
                    continue;
                }
                int split = args[i].IndexOf('=');
                var param = Find(placed[^1].Params.Input, args[i].Substring(0, split), $"input of {placed[^1].Name}");
                string value = args[i].Substring(split + 1);
                if (value.StartsWith('@'))
                {
                    int colon = value.IndexOf(':');
                    var source = Find(placed, value.Substring(1, colon - 1), "component placed before");
                    param.AddSource(Find(source.Params.Output, value.Substring(colon + 1), $"output of {source.Name}"));
                }
                else foreach (var text in value.Split('|'))
                    param.AddVolatileData(new GH_Path(0), 0, Parse(param, text.Trim()));
            }
            document.NewSolution(false);
            return placed[^1];
        }

        /// <summary>The object named, else the one nicknamed, so.</summary>
        private static T Find<T>(IEnumerable<T> objects, string key, string what) where T : IGH_DocumentObject =>
            objects.FirstOrDefault(o => o.Name == key) ?? objects.FirstOrDefault(o => o.NickName == key)
                ?? throw new ArgumentException($"No {what} named {key}");

        /// <summary>Reads a value in the text form of the input's type.</summary>
        public static object Parse(IGH_Param param, string text)
        {
            var points = text.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(Point).ToList();
            switch (param)
            {
                case Param_Number: return double.Parse(text, CultureInfo.InvariantCulture);
                case Param_Integer: return int.Parse(text, CultureInfo.InvariantCulture);
                case Param_Boolean: return bool.Parse(text);
                case Param_String: return text;
                case Param_Point: return points[0];
                case Param_Vector: return new Vector3d(points[0]);
                case Param_Plane: return new Plane(points[0], Vector3d.ZAxis);
                case Param_Curve: return Polyline(points);
                case Param_Brep: return Box(points);
                case Param_Colour:
                    var rgb = Numbers(text);
                    return System.Drawing.Color.FromArgb((int)rgb[0], (int)rgb[1], (int)rgb[2]);
                case Param_Interval:
                    var ab = Numbers(text);
                    return new Interval(ab[0], ab[1]);
                case Param_Rectangle: return new Rectangle3d(Plane.WorldXY, points[0], points[1]);
            }
            // A generic or geometry input: a number (generic only), a point, a box between two
            // corners that differ in every coordinate, a polyline, else the text itself.
            bool generic = param is Param_GenericObject;
            if (generic && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) return number;
            if (points.Count == 0 || points.Any(p => !p.IsValid)) return text;
            if (points.Count == 1) return points[0];
            if (points.Count == 2 && points[0].X != points[1].X && points[0].Y != points[1].Y && points[0].Z != points[1].Z) return Box(points);
            return Polyline(points);
        }

        private static double[] Numbers(string text) =>
            text.Split(',').Select(s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.NaN).ToArray();

        private static Point3d Point(string text)
        {
            var xyz = Numbers(text);
            return xyz.Length == 3 && !xyz.Any(double.IsNaN) ? new Point3d(xyz[0], xyz[1], xyz[2]) : Point3d.Unset;
        }

        /// <summary>A polyline through the points, closed where the first point repeats.</summary>
        private static Curve Polyline(List<Point3d> points) =>
            points.Count == 2 ? new LineCurve(points[0], points[1]) : new PolylineCurve(points);

        private static Brep Box(List<Point3d> corners) => Brep.CreateFromBox(new BoundingBox(corners[0], corners[1]));
    }
}
