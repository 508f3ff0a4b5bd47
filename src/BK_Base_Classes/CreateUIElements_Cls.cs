using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using Rhino;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI;
using Grasshopper.GUI.Base;

namespace PrivoTo.BK_Base_Classes
{
    public class CreateUIElements_Cls
    {
        /// <summary>
        /// Creates a GH_NumberSlider object.
        /// </summary>
        /// <param name="position">The position of the slider.</param>
        /// <param name="min">The minimum value of the slider.</param>
        /// <param name="max">The maximum value of the slider.</param>
        /// <param name="value">The default value of the slider.</param>
        /// <param name="decimalPlaces">The number of decimal places for the slider.</param>
        /// <param name="snappingValues">A list of doubles to snap the slider to.</param>
        /// <param name="name">The name of the slider.</param>
        /// <param name="nickname">The nickname of the slider.</param>
        /// <param name="description">The description of the slider.</param>
        /// <param name="width">The width of the slider.</param>
        /// <param name="height">The height of the slider.</param>
        /// <returns>A GH_NumberSlider object.</returns>
        public static GH_NumberSlider
            CreateNumberSlider_Number(PointF position, double min, double max, double value, int decimalPlaces,
                List<double> snappingValues = null, string name = "Number Slider", string nickname = "",
                string description = "", float width = 100, float height = 20)
        {
            // Create a new GH_NumberSlider object
            var numberSlider = new GH_NumberSlider();

            // Create the attributes for the number slider
            numberSlider.CreateAttributes();

            // Set the position of the number slider
            numberSlider.Attributes.Pivot = position;

            // Set the properties of the number slider
            numberSlider.Slider.Minimum = (decimal)min;
            // The double values are cast to decimal. NaN, infinity or values beyond the decimal
            // range throw an OverflowException.
            numberSlider.Slider.Maximum = (decimal)max;
            numberSlider.Slider.Value = (decimal)value;
            numberSlider.Slider.DecimalPlaces = decimalPlaces;

            // Create a list of SliderSnapRange objects
            var snapRanges = new List<SliderSnapRange>();
            foreach (var snapValue in snappingValues ?? new List<double>())
            {
                // A range whose low and high are equal makes a single snap point rather than a
                // band.
                var snapRange = new SliderSnapRange((decimal)snapValue, (decimal)snapValue);
                snapRanges.Add(snapRange);
            }

            // Set the snap ranges for the number slider
            numberSlider.Slider.SetSnapRanges(snapRanges);

            // Only the size is overridden; the X and Y set from the pivot are kept.
            var bound = numberSlider.Attributes.Bounds;
            numberSlider.Attributes.Bounds = new RectangleF(bound.X, bound.Y, width, height);

            // Set the name properties of the number slider
            numberSlider.Name = name;
            numberSlider.NickName = nickname;
            numberSlider.Description = description;

            return numberSlider;
        }

        /// <summary>
        /// Creates a GH_NumberSlider object with integer values.
        /// </summary>
        /// <param name="position">The position of the slider.</param>
        /// <param name="min">The minimum value of the slider.</param>
        /// <param name="max">The maximum value of the slider.</param>
        /// <param name="value">The default value of the slider.</param>
        /// <param name="snappingValues">A list of doubles to snap the slider to.</param>
        /// <param name="name">The name of the slider.</param>
        /// <param name="nickname">The nickname of the slider.</param>
        /// <param name="description">The description of the slider.</param>
        /// <param name="width">The width of the slider.</param>
        /// <param name="height">The height of the slider.</param>
        /// <returns>A GH_NumberSlider object.</returns>
        public static GH_NumberSlider
            CreateNumberSlider_Integer(PointF position, double min, double max, double value,
                List<double> snappingValues = null, string name = "Number Slider", string nickname = "",
                string description = "", float width = 100, float height = 20)
        {
            // Create a new GH_NumberSlider object
            var numberSlider = new GH_NumberSlider();

            // Create the attributes for the number slider
            numberSlider.CreateAttributes();

            // Set the position of the number slider
            numberSlider.Attributes.Pivot = position;

            // Set the properties of the number slider
            numberSlider.Slider.Minimum = (decimal)min;
            numberSlider.Slider.Maximum = (decimal)max;
            numberSlider.Slider.Value = (decimal)value;
            // Zero decimal places makes the slider produce whole numbers only, whatever min, max
            // or value were passed.
            numberSlider.Slider.DecimalPlaces = 0;

            // Create a list of SliderSnapRange objects
            var snapRanges = new List<SliderSnapRange>();
            foreach (var snapValue in snappingValues ?? new List<double>())
            {
                var snapRange = new SliderSnapRange((decimal)snapValue, (decimal)snapValue);
                snapRanges.Add(snapRange);
            }

            // Set the snap ranges for the number slider
            numberSlider.Slider.SetSnapRanges(snapRanges);

            var bound = numberSlider.Attributes.Bounds;
            numberSlider.Attributes.Bounds = new RectangleF(bound.X, bound.Y, width, height);

            // Set the name properties of the number slider
            numberSlider.Name = name;
            numberSlider.NickName = nickname;
            numberSlider.Description = description;

            return numberSlider;
        }

        /// <summary>
        /// Creates a GH_BooleanToggle object.
        /// </summary>
        /// <param name="position">The position of the toggle.</param>
        /// <param name="value">The value of the toggle (true or false).</param>
        /// <param name="name">The name of the toggle.</param>
        /// <param name="nickname">The nickname of the toggle.</param>
        /// <param name="description">The description of the toggle.</param>
        /// <returns>A GH_BooleanToggle object.</returns>
        public static GH_BooleanToggle CreateBooleanToggle(PointF position, bool value, string name = "",
            string nickname = "", string description = "")
        {
            // Create a new GH_BooleanToggle object
            var toggle = new GH_BooleanToggle();

            // Create the attributes for the boolean toggle
            toggle.CreateAttributes();

            // Set the position of the boolean toggle
            toggle.Attributes.Pivot = position;

            // Set the value of the boolean toggle
            toggle.Value = value;

            // Set the name properties of the boolean toggle
            toggle.Name = name;
            toggle.NickName = nickname;
            toggle.Description = description;


            return toggle;
        }


        /// <summary>
        /// Creates a GH_Panel object.
        /// </summary>
        /// <param name="position">The position of the panel.</param>
        /// <param name="value">The value of the panel.</param>
        /// <param name="panelWidth">The value of the width.</param>
        /// <param name="panelHeight">The value of the height.</param>
        /// <param name="name">The name of the panel.</param>
        /// <param name="nickname">The nickname of the panel.</param>
        /// <param name="description">The description of the panel.</param>
        /// <returns>A GH_Panel object.</returns>
        public static GH_Panel CreatePanel(PointF position, string value = "", float panelWidth = 35,
            float panelHeight = 20, string name = "", string nickname = "", string description = "")
        {
            // Create a new GH_Panel object
            var panel = new GH_Panel();

            // Create the attributes for the panel
            panel.CreateAttributes();

            // Set the position of the panel
            panel.Attributes.Pivot = position;

            // Set the value of the panel
            panel.UserText = value;

            // Unlike the sliders, these bounds start at 0,0 instead of keeping the pivot position;
            // only the width and height come from the arguments.
            panel.Attributes.Bounds = new RectangleF(0, 0, panelWidth, panelHeight);

            // Set the name properties of the panel
            panel.Name = name;
            panel.NickName = nickname;
            panel.Description = description;

            return panel;
        }

        /// <summary>
        /// Creates a GH_GraphMapper object.
        /// </summary>
        /// <param name="position">The position of the graph mapper.</param>
        /// <param name="gmWidth">The width.</param>
        /// <param name="gmHeight">The height.</param>
        /// <param name="name">The name of the graph mapper.</param>
        /// <param name="nickname">The nickname of the graph mapper.</param>
        /// <param name="description">The description of the graph mapper.</param>
        /// <returns>A GH_GraphMapper object.</returns>
        public static GH_GraphMapper CreateGraphMapper(PointF position, float gmWidth = 100, float gmHeight = 100,
            string name = "", string nickname = "", string description = "")
        {
            // Create a new GH_GraphMapper object
            var graphMapper = new GH_GraphMapper();

            // Create the attributes for the graph mapper
            graphMapper.CreateAttributes();

            // Set the position of the graph mapper
            graphMapper.Attributes.Pivot = position;

            // As with the panel, the bounds start at 0,0 rather than at the pivot.
            graphMapper.Attributes.Bounds = new RectangleF(0, 0, gmWidth, gmHeight);

            // Set the name properties of the graph mapper
            graphMapper.Name = name;
            graphMapper.NickName = nickname;
            graphMapper.Description = description;

            return graphMapper;
        }


        /// <summary>
        /// Creates a GH_ValueList object.
        /// </summary>
        /// <param name="position">The position of the value list.</param>
        /// <param name="addItems">list of items.</param>  
        /// <param name="name">The name of the value list.</param>
        /// <param name="nickname">The nickname of the value list.</param>
        /// <param name="description">The description of the value list.</param>

        public static GH_ValueList
            CreateValueList(PointF position, List<GH_ValueListItem> addItems = null,
                string name = "", string nickname = "", string description = "")
        {
            // Create a new GH_ValueList object
            var valuelist = new GH_ValueList();

            // Create the attributes for the value list
            valuelist.CreateAttributes();

            // Set the position of the value list
            valuelist.Attributes.Pivot = position;

            // Replace the items of the value list

            valuelist.ListItems.Clear();
            // Default items are cleared first, so a null or empty addItems leaves the list with no
            // items.
            foreach (var snapValue in addItems ?? new List<GH_ValueListItem>()) valuelist.ListItems.Add(snapValue);

            // Set the name properties of the value list
            valuelist.Name = name;
            valuelist.NickName = nickname;
            valuelist.Description = description;

            return valuelist;
        }

        /// <summary>
        /// Creates a GH_ColourSwatch object.
        /// </summary>
        /// <param name="position">The position of the color swatch.</param>
        /// <param name="color">The color of the color swatch.</param>
        /// <param name="name">The name of the color swatch.</param>
        /// <param name="nickname">The nickname of the color swatch.</param>
        /// <param name="description">The description of the color swatch.</param>
        /// <returns>A GH_ColourSwatch object.</returns>
        public static GH_ColourSwatch CreateColourSwatch(PointF position, Color color, string name = "",
            string nickname = "", string description = "")
        {
            // Create a new GH_ColourSwatch object
            var swatch = new GH_ColourSwatch();

            // Create the attributes for the color swatch
            swatch.CreateAttributes();

            // Set the position of the color swatch
            swatch.Attributes.Pivot = position;

            // Set the color of the color swatch
            swatch.SwatchColour = color;

            // Set the name properties of the color swatch
            swatch.Name = name;
            swatch.NickName = nickname;
            swatch.Description = description;

            return swatch;
        }

        /// <summary>
        /// Creates a GH_ButtonObject object.
        /// </summary>
        /// <param name="position">The position of the button.</param>
        /// <param name="name">The name of the button.</param>
        /// <param name="nickname">The nickname of the button.</param>
        /// <param name="description">The description of the button.</param>
        /// <returns>A GH_ButtonObject object.</returns>
        public static GH_ButtonObject CreateButton(PointF position, string name = "", string nickname = "",
            string description = "")
        {
            // No bounds are set, so the button keeps its default size.
            var button = new GH_ButtonObject();
            button.CreateAttributes();
            button.Attributes.Pivot = position;
            button.Name = name;
            button.NickName = nickname;
            button.Description = description;
            return button;
        }
    }
}
