/*
 * Binds the width, height and four picture crop values of the selected shapes to NumericUpDown
 * boxes, each wrapped in a length converter built in the constructor. ctl_solve reads the shape
 * range, formats each value in the target units and then calls solve on every converter. The crop
 * boxes, their label and their table are shown only for a single croppable shape. Crop values are
 * displayed multiplied by per-axis ratios taken from the picture format, and ctl_apply divides the
 * edited value by the same ratio before building a SetSize command. The ratio fields written by
 * the latest ctl_solve are therefore state that ctl_apply depends on.
 */
using System;
using System.Windows.Forms;

using SpreadsheetGear.Shapes;

internal abstract partial class ChartShapeControl
{
    internal class SizeBinding : ChartShapeControl
    {
        private NumericUpDown width_;
        private NumericUpDown height_;
        private NumericUpDown crop_top_;
        private NumericUpDown crop_bottom_;
        private NumericUpDown crop_left_;
        private NumericUpDown crop_right_;
        private Button reset_;
        private ShapeSizeAndPropertiesLabel size_and_properties_label_;
        private System.Windows.Forms.TableLayoutPanel crop_table_;

        private LengthConverter length_converter_;
        private LengthConverter length_converter_2_;
        private LengthConverter length_converter_3_;
        private LengthConverter length_converter_4_;
        private LengthConverter length_converter_5_;
        private LengthConverter length_converter_6_;
        /// <summary>
        /// These ratios scale stored crop values to displayed ones. They stay at 1 until a single
        /// croppable shape is solved, and they keep their last values when a later solve finds
        /// cropping unsupported.
        /// </summary>
        private double m_width_to_percent_ratio = 1;
        private double m_height_to_percent_ratio = 1;

        internal SizeBinding(ControlNoteDraft note, Control control, ErrorProvider error_provider, NumericUpDown width, NumericUpDown height, NumericUpDown crop_top, NumericUpDown crop_bottom, NumericUpDown crop_left, NumericUpDown crop_right, Button reset, ShapeSizeAndPropertiesLabel size_and_properties_label, System.Windows.Forms.TableLayoutPanel crop_table) :
            base(note, control, error_provider)
        {
            width_ = width;
            height_ = height;
            crop_top_ = crop_top;
            crop_bottom_ = crop_bottom;
            crop_left_ = crop_left;
            crop_right_ = crop_right;
            reset_ = reset;
            size_and_properties_label_ = size_and_properties_label;
            crop_table_ = crop_table;
            // Each converter wraps one box: ctl_solve sets its text and ctl_apply reads its parsed
            // value back through get.
            this.length_converter_ = new_length_converter(width, ConverterMode.PositiveSingle, 0, 0);
            this.length_converter_2_ = new_length_converter(height, ConverterMode.PositiveSingle, 0, 0);
            this.length_converter_3_ = new_length_converter(crop_top, ConverterMode.Single, 0, 0);
            this.length_converter_4_ = new_length_converter(crop_bottom, ConverterMode.Single, 0, 0);
            this.length_converter_5_ = new_length_converter(crop_left, ConverterMode.Single, 0, 0);
            this.length_converter_6_ = new_length_converter(crop_right, ConverterMode.Single, 0, 0);
        }


        internal override void ctl_solve()
        {
            double width;
            bool width_defined;
            double height;
            bool height_defined;

            double crop_top = 0;
            double crop_bottom = 0;
            double crop_left = 0;
            double crop_right = 0;
            bool crop_supported = false;

            double crop_cxmm = 0;
            double crop_cymm = 0;

            // With no shapes, width and height are treated as undefined and both boxes are left
            // empty.
            if (has_shapes())
            {
                width = the_shape_().Width;
                width_defined = the_shape_().WidthDefined;
                height = the_shape_().Height;
                height_defined = the_shape_().HeightDefined;

                // Cropping needs both the Crop feature bit and a range of exactly one shape,
                // because the picture format is taken from element 0; a selection of several
                // shapes hides the crop controls.
                if ( (the_option() & ShapeFeatures.Crop) != 0 && the_shape_().Count == 1)
                {
                    IPictureFormat pic_format = the_shape_()[0].PictureFormat;
                    crop_supported = true;

                    crop_top = pic_format.CropTop;
                    crop_bottom = pic_format.CropBottom;
                    crop_left = pic_format.CropLeft;
                    crop_right = pic_format.CropRight;

                    // The cast to the concrete PictureFormat gives access to the point sizes and
                    // ratio helpers; it throws if the format is not that implementation type.
                    ShapeCore.ShapeImpl.PictureFormat im = (ShapeCore.ShapeImpl.PictureFormat) pic_format;
                    crop_cxmm = im.width_as_pt();
                    crop_cymm = im.height_as_pt();

                    this.m_width_to_percent_ratio = im.width_ratio(crop_cxmm);
                    this.m_height_to_percent_ratio = im.height_ratio(crop_cymm);
                }
            }
            else
            {
                width = 0;
                width_defined = false;
                height = 0;
                height_defined = false;
            }

            // An undefined width, such as differing widths across the selection, shows as an empty
            // box rather than a number.
            if (width_defined)
                length_converter_.set_text(ColUt.format_length(this.target_units_(), width));
            else
                length_converter_.set_text("");

            if (height_defined)
                length_converter_2_.set_text(ColUt.format_length(this.target_units_(), height));
            else
                length_converter_2_.set_text("");

            if (crop_supported)
            {
                size_and_properties_label_.Visible = true;
                crop_table_.Visible = true;

                // The step size is 0.1 times the width ratio, but never less than 0.1; for
                // example, a ratio of 2.5 gives 0.25, while a ratio of 0.4 gives 0.04 and so falls
                // back to 0.1.
                decimal change = (decimal)((0.1 * this.m_width_to_percent_ratio) > 0.1 ? (0.1 * this.m_width_to_percent_ratio) : 0.1);
                crop_top_.Increment = change;
                crop_bottom_.Increment = change;

                decimal change_2 = (decimal)((0.1 * this.m_height_to_percent_ratio) > 0.1 ? (0.1 * this.m_height_to_percent_ratio) : 0.1);
                crop_left_.Increment = change_2;
                crop_right_.Increment = change_2;

                // Top and bottom are scaled by the width ratio and left and right by the height
                // ratio, the same pairing ctl_apply divides by, so a value returns unchanged: with
                // a ratio of 2, a stored crop of 5 displays as 10, and 10 / 2 writes 5 back.
                this.length_converter_3_.set_text(ColUt.format_length(this.target_units_(), crop_top * this.m_width_to_percent_ratio));
                this.length_converter_4_.set_text(ColUt.format_length(this.target_units_(), crop_bottom * this.m_width_to_percent_ratio));
                this.length_converter_5_.set_text(ColUt.format_length(this.target_units_(), crop_left * this.m_height_to_percent_ratio));
                this.length_converter_6_.set_text(ColUt.format_length(this.target_units_(), crop_right * this.m_height_to_percent_ratio));
            }
            else
            {
                size_and_properties_label_.Visible = false;
                crop_table_.Visible = false;
                length_converter_3_.set_text("");
                length_converter_4_.set_text("");
                length_converter_5_.set_text("");
                length_converter_6_.set_text("");
            }

            // solve runs on all six converters after their text has been set, whether or not the
            // crop controls are visible.
            length_converter_.solve();
            length_converter_2_.solve();
            length_converter_3_.solve();
            length_converter_4_.solve();
            length_converter_5_.solve();
            length_converter_6_.solve();
        }


        internal override void ctl_apply( object sender )
        {
            if (has_shapes())
            {
                ShapeCommands.SetSize cmd = new ShapeCommands.SetSize(the_shape_());

                // Only the value of the control that raised the change is written; reset_ clears
                // the crop through reset_crop(true) instead of setting an edge.
                if ( sender == width_ )
                    cmd.set_width(ColUt.length_value(this.length_converter_.get()));
                else if ( sender == height_ )
                    cmd.set_height(ColUt.length_value(this.length_converter_2_.get()));
                else if ( sender == crop_top_ )
                    cmd.set_crop_top(ColUt.length_value(this.length_converter_3_.get() / this.m_width_to_percent_ratio));
                else if ( sender == crop_bottom_ )
                    cmd.set_crop_bottom(ColUt.length_value(this.length_converter_4_.get() / this.m_width_to_percent_ratio));
                else if ( sender == crop_left_ )
                    cmd.set_crop_left(ColUt.length_value(this.length_converter_5_.get() / this.m_height_to_percent_ratio));
                else if ( sender == crop_right_ )
                    cmd.set_crop_right(ColUt.length_value(this.length_converter_6_.get() / this.m_height_to_percent_ratio));
                else if ( sender == reset_ )
                    cmd.reset_crop( true );

                process_cmd( cmd );
            }
        }


        /// <summary>
        /// Forwards the sender to update_from_cmd, the same routing the other bindings use.
        /// </summary>
        private void init_ctls( object sender, System.EventArgs e )
        {
            update_from_cmd( sender );
        }
    }
}
