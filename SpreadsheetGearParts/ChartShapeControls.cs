/*
 * Provides the base for bindings between Windows Forms controls and the shapes held by a
 * ControlNoteDraft, along with bindings for auto-shape type and form-control settings. The base
 * helpers read everything through note__(): whether shapes exist, their feature flags, the shape
 * range and its implementation info. ctl_update enables the bound control from shapes_enabled.
 * Each nested binding follows the same cycle: ctl_solve copies shape values into controls, control
 * events go through init_ctls to update_from_cmd, and ctl_apply turns the control named by the
 * sender into a command passed to process_cmd. ControlShapeBinding also writes text, linked cell
 * and fill range directly to the shape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SpreadsheetGear.Shapes;

internal abstract partial class ChartShapeControl : SpreadsheetGearFormControl
{
    /// <summary>
    /// Bindings that do no numeric or text entry use this constructor; SizeBinding and
    /// ControlShapeBinding, which build converters, use the overload that takes an ErrorProvider.
    /// </summary>
    internal ChartShapeControl( ControlNoteDraft note, Control control ) : 
        base( note, control )
    {
    }


    internal ChartShapeControl( ControlNoteDraft note, Control control, ErrorProvider error_provider ) : 
        base( note, control, error_provider )
    {
    }

    internal bool has_shapes()
    {
        return note__().has_shapes();
    }

    /// <summary>
    /// Unwraps the public shape range to its implementation node to reach the info record;
    /// PlacementBinding calls it only after has_shapes returns true.
    /// </summary>
    internal ShapeCore.ShapeImpl.ShapeNode.Info shape_info()
    {
        return ShapeRangeHelper.impl_of( the_shape_() ).info();
    }

    /// <summary>
    /// Returns the feature flags of the current selection; bindings test single bits with a bitwise
    /// AND to decide which values to read and which controls count as supported.
    /// </summary>
    internal ShapeFeatures the_option()
    {
        return note__().shape_features();
    }

    internal IShapeRange the_shape_()
    {
        return note__().shapes();
    }

    internal bool has_text_shape()
    {
        // has_shapes is checked first, so the range is unwrapped only when shapes exist; a
        // selection counts as having text when auto_shape_text is non-null.
        return has_shapes() && ShapeRangeHelper.impl_of( the_shape_() ).auto_shape_text() != null;
    }

    internal override void ctl_update()
    {
        // A binding may have no bound control, in which case enabling is skipped.
        if ( ctl__() != null )
            ctl__().Enabled = note__().shapes_enabled();
    }


    internal class AutoShapeTypeBinding : ChartShapeControl
    {
        private AutoShapeTypePicker picker_;

        internal AutoShapeTypeBinding( ControlNoteDraft note, Control control, AutoShapeTypePicker picker ) :
            base( note, control )
        {
            picker_ = picker;
            picker_.add_changed( new EventHandler( init_ctls ) );
        }


        /// <summary>
        /// With no shapes the type falls back to Mixed and is marked undefined, so the picker is
        /// cleared rather than set.
        /// </summary>
        internal override void ctl_solve()
        {
            AutoShapeType type;
            bool type_defined;

            if ( has_shapes() )
            {
                type = the_shape_().AutoShapeType;
                type_defined = the_shape_().AutoShapeTypeDefined;
            }
            else
            {
                type = AutoShapeType.Mixed;
                type_defined = false;
            }

            if ( type_defined )
                picker_.set( type );
            else
                picker_.clear();
        }


        internal override void ctl_apply( object sender )
        {
            if ( has_shapes() )
            {
                ShapeCommands.SetAutoShapeType cmd = new ShapeCommands.SetAutoShapeType( the_shape_() );

                // Only a change raised by the picker sets a type; any other sender still sends an
                // empty command to process_cmd.
                if ( sender == picker_ )
                    cmd.set_auto_shape_type( picker_.selected() );

                process_cmd( cmd );
            }
        }


        private void init_ctls( object sender, System.EventArgs e )
        {
            update_from_cmd( sender );
        }
    }


    internal class ControlShapeBinding : ChartShapeControl
    {
        private TextBox text_box_;
        private TextBox linked_cell_box_;
        private TextBox list_fill_range_box_;
        private TextBox drop_down_lines_box_;
        private NumericUpDown min_box_;
        private NumericUpDown max_box_;
        private NumericUpDown small_change_box_;
        private NumericUpDown large_change_box_;
        /// <summary>
        /// The text fields use TextConverter, while drop-down lines, min, max and the change
        /// amounts use LengthConverter; drop-down lines is in Integer mode, which lets ctl_apply
        /// read it through get_int.
        /// </summary>
        private TextConverter text_converter_;
        private TextConverter linked_cell_converter_;
        private TextConverter list_fill_range_converter_;
        private LengthConverter drop_down_lines_converter_;
        private LengthConverter min_converter_;
        private LengthConverter max_converter_;
        private LengthConverter small_change_converter_;
        private LengthConverter large_change_converter_;
        private List<FormRadioButton> value_buttons_;

        internal ControlShapeBinding( ControlNoteDraft note, Control control, ErrorProvider error_provider, TextBox text_box, TextBox linked_cell_box, TextBox list_fill_range_box, TextBox drop_down_lines_box, NumericUpDown min_box, NumericUpDown max_box, NumericUpDown small_change_box, NumericUpDown large_change_box, List<FormRadioButton> value_buttons ) :
            base( note, control, error_provider )
        {
            text_box_ = text_box;
            linked_cell_box_ = linked_cell_box;
            list_fill_range_box_ = list_fill_range_box;
            drop_down_lines_box_ = drop_down_lines_box;
            text_converter_ = new_text_converter( text_box_, true );
            linked_cell_converter_ = new_text_converter( linked_cell_box_, true );
            list_fill_range_converter_ = new_text_converter( list_fill_range_box_, true );
            drop_down_lines_converter_ = new_length_converter( drop_down_lines_box, ConverterMode.Integer, 0, 30000 );
            min_box_ = min_box;
            min_converter_ = new_length_converter( min_box, ConverterMode.PositiveSingle, 0, 0 );
            max_box_ = max_box;
            max_converter_ = new_length_converter( max_box, ConverterMode.PositiveSingle, 0, 0 );
            small_change_box_ = small_change_box;
            small_change_converter_ = new_length_converter( small_change_box, ConverterMode.PositiveSingle, 0, 0 );
            large_change_box_ = large_change_box;
            large_change_converter_ = new_length_converter( large_change_box, ConverterMode.PositiveSingle, 0, 0 );
            value_buttons_ = value_buttons;
            for ( int i = 0; i < value_buttons.Count; ++i )
                value_buttons_[i].CheckedChanged += new EventHandler( init_ctls );
        }


        internal override void ctl_solve()
        {
            // Every field starts empty and the value starts undefined, so with no shapes or a
            // missing feature bit the boxes are cleared and all value buttons are unchecked.
            string text = "";
            string linked_cell = "";
            string list_fill_range = "";
            string drop_down_lines = "";
            string min = "";
            string max = "";
            string small_change = "";
            string large_change = "";
            int value = 0;
            bool value_defined = false;

            if ( has_shapes() )
            {
                ShapeFeatures features = the_option();
                IControlFormat format = control_format();

                if ( ( features & ShapeFeatures.Text ) != 0 )
                    text = the_shape_().TextFrame.Characters.Text;

                if ( ( features & ShapeFeatures.LinkedCell ) != 0 )
                    linked_cell = format.LinkedCell;

                if ( ( features & ShapeFeatures.ListFillRange ) != 0 )
                    list_fill_range = format.ListFillRange;

                if ( ( features & ShapeFeatures.DropDownLines ) != 0 )
                    drop_down_lines = format.DropDownLines.ToString();

                // LargeChange is read only inside the ScrollRange check, so a shape reporting
                // LargeChange without ScrollRange leaves that box empty.
                if ( ( features & ShapeFeatures.ScrollRange ) != 0 )
                {
                    min = format.Min.ToString();
                    max = format.Max.ToString();
                    small_change = format.SmallChange.ToString();

                    if ( ( features & ShapeFeatures.LargeChange ) != 0 )
                        large_change = format.LargeChange.ToString();
                }

                if ( ( features & ShapeFeatures.Value ) != 0 )
                {
                    // The value is truncated to int: 0 checks button 0, 2 checks button 2, and any
                    // other number, such as 1 or 5, checks button 1.
                    value = (int) format.Value;
                    value_defined = true;
                }
            }

            text_converter_.set_text( text );
            linked_cell_converter_.set_text( linked_cell );
            list_fill_range_converter_.set_text( list_fill_range );
            drop_down_lines_converter_.set_text( drop_down_lines );
            min_converter_.set_text( min );
            max_converter_.set_text( max );
            small_change_converter_.set_text( small_change );
            large_change_converter_.set_text( large_change );

            if ( value_defined )
            {
                switch ( value )
                {
                    case 0:
                        value_buttons_[0].Checked = true;
                        break;
                    case 2:
                        value_buttons_[2].Checked = true;
                        break;
                    default:
                        value_buttons_[1].Checked = true;
                        break;
                }
            }
            else
            {
                for ( int i = 0; i < value_buttons_.Count; ++i )
                    value_buttons_[i].Checked = false;
            }

            text_converter_.solve();
            linked_cell_converter_.solve();
            list_fill_range_converter_.solve();
            drop_down_lines_converter_.solve();
            min_converter_.solve();
            max_converter_.solve();
            small_change_converter_.solve();
            large_change_converter_.solve();
        }


        internal override void ctl_apply( object sender )
        {
            if ( has_shapes() )
            {
                // Text edits are written straight to the shape's TextFrame and return early, so
                // they never pass through a command or process_cmd.
                if ( sender == text_box_ )
                {
                    the_shape_().TextFrame.Characters.Text = text_converter_.get();
                    return;
                }

                // Every other field goes through one SetControlFormat command; the value buttons
                // are matched on sender alone, each mapping to its own index 0, 1 or 2.
                ShapeCommands.SetControlFormat cmd = new ShapeCommands.SetControlFormat( the_shape_() );

                if ( sender == linked_cell_box_ )
                    cmd.set_linked_cell( linked_cell_converter_.get() );
                else if ( sender == list_fill_range_box_ )
                    cmd.set_list_fill_range( list_fill_range_converter_.get() );
                else if ( sender == drop_down_lines_box_ )
                    cmd.set_drop_down_lines( drop_down_lines_converter_.get_int() );
                else if ( sender == min_box_ )
                    cmd.set_min( min_converter_.get() );
                else if ( sender == max_box_ )
                    cmd.set_max( max_converter_.get() );
                else if ( sender == small_change_box_ )
                    cmd.set_small_change( small_change_converter_.get() );
                else if ( sender == large_change_box_ )
                    cmd.set_large_change( large_change_converter_.get() );
                else if ( sender == value_buttons_[0] )
                    cmd.set_value( 0 );
                else if ( sender == value_buttons_[1] )
                    cmd.set_value( 1 );
                else if ( sender == value_buttons_[2] )
                    cmd.set_value( 2 );

                process_cmd( cmd );
            }
        }


        internal override bool ctl_validate( object sender )
        {
            // The result starts as valid, so the main text box, any other TextBox sender, and the
            // list-fill box when there are no shapes all pass without checks.
            bool valid = true;

            try
            {
                // A sender that is not a TextBox makes box null, so the Text read throws and the
                // catch reports the input as invalid.
                TextBox box = sender as TextBox;
                string text = box.Text;

                if ( box == text_box_ )
                {
                    valid = true;
                }
                else if ( box == linked_cell_box_ )
                {
                    if ( has_shapes() )
                    {
                        IControlFormat format = control_format();
                        // Validation assigns the linked cell to the control format, but only when
                        // the text differs; any exception from the assignment makes the method
                        // return false.
                        if ( !string.Equals( format.LinkedCell, text ) )
                            format.LinkedCell = text;
                    }
                }
                else if ( box == list_fill_range_box_ && has_shapes() )
                {
                    IControlFormat format = control_format();
                    if ( !string.Equals( format.ListFillRange, text ) )
                        format.ListFillRange = text;
                }
            }
            catch ( Exception )
            {
                valid = false;
            }

            return valid;
        }


        private void init_ctls( object sender, System.EventArgs e )
        {
            update_from_cmd( sender );
        }


        /// <summary>
        /// control_format and first_shape read only element 0 of the range, so with several shapes
        /// selected, only the first shape's control settings are read or written here.
        /// </summary>
        private IControlFormat control_format()
        {
            return first_shape().ControlFormat;
        }


        private IShape first_shape()
        {
            return the_shape_()[0];
        }
    }
}
