/*
 * Binds the placement and print settings of the selected shapes to three radio buttons and a check
 * box, and binds their lock settings to two check boxes. In each binding, ctl_solve reads the
 * current shape range through the base helpers and pushes values, enabled state and captions into
 * the controls. ctl_apply builds one shape command from whichever control raised the event and
 * hands it to process_cmd. Control change events go through init_ctls to update_from_cmd with the
 * raising control as sender. ctl_apply compares that sender by reference against the stored
 * controls to choose the single property to set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SpreadsheetGear.Shapes;

internal abstract partial class ChartShapeControl
{
    // Three RadioButtons:
    // 0: Move and size with cells
    // 1: Move but don't size with cells
    // 2: Don't move or size with cells
    // and a CheckBox for printing the object.
    internal class PlacementBinding : ChartShapeControl
    {
        /// <summary>
        /// The buttons are used by position: ctl_solve and ctl_apply need at least three entries,
        /// with indexes 0, 1 and 2 meaning the placements listed above.
        /// </summary>
        List<FormRadioButton> buttons_;
        FormCheckBox printed_;

        internal PlacementBinding( ControlNoteDraft note, Control control, List<FormRadioButton> buttons, FormCheckBox printed ) :
            base( note, control )
        {
            buttons_ = buttons;
            printed_ = printed;
            // The check box and every radio button share one handler, so any change reaches
            // update_from_cmd with that control as sender.
            printed_.CheckStateChanged += new EventHandler( init_ctls );
            buttons_.ForEach( button => button.CheckedChanged += new EventHandler( init_ctls ) );
        }


        internal override void ctl_solve()
        {
            // These are the values used when there are no shapes: placement is undefined, so all
            // buttons are cleared, and the print box is filled as defined, unchecked and
            // unsupported.
            Placement placement = Placement.MoveAndSize;
            bool placement_defined = false;
            bool move_enabled = false;
            bool visible_2 = true;
            string text_0 = "Move and &size with cells";
            string text_1 = "&Move with cells";
            bool printed = false;
            bool printed_defined = true;
            bool print_supported = false;

            if ( has_shapes())
            {
                move_enabled =
                    (the_option() & ShapeFeatures.MoveWithCells) != 0;

                // Shapes inside a chart get different captions and the third option is hidden; for
                // example "Move and &size with cells" becomes "Move and &size with chart".
                if (shape_info().container() == ShapeCore.ShapeContainer.Chart)
                {
                    visible_2 = false;
                    text_0 = text_0.Replace("cells", "chart");
                    text_1 = text_1.Replace("cells", "chart");
                }

                placement = the_shape_().Placement;
                placement_defined = the_shape_().PlacementDefined;

                // Print state is read only when the PrintObject feature bit is set; otherwise
                // printed stays false and printed_defined stays true.
                print_supported =
                    (the_option() & ShapeFeatures.PrintObject) != 0;
                
                if (print_supported)
                {
                    printed = the_shape_().PrintObject;
                    printed_defined = the_shape_().PrintObjectDefined;
                }
            }

            // MoveAndSize checks button 0, FreeFloating checks button 2, and any other placement,
            // such as Move, checks button 1; an undefined placement clears every button instead.
            if (placement_defined)
            {
                switch (placement)
                {
                    case Placement.MoveAndSize:
                        buttons_[0].Checked = true;
                        break;
                    case Placement.FreeFloating:
                        buttons_[2].Checked = true;
                        break;
                    default:
                        buttons_[1].Checked = true;
                        break;
                }
            }
            else
            {
                for (int i = 0; i < buttons_.Count; ++i)
                    buttons_[i].Checked = false;
            }

            // Button 1 is enabled only when the MoveWithCells feature bit is set, so with no
            // shapes it is always disabled.
            buttons_[1].Enabled = move_enabled;
            buttons_[2].Visible = visible_2;
            buttons_[0].Text = text_0;
            buttons_[1].Text = text_1;

            ColUt.sub_fill_checkbox(
                printed_,
                printed,
                printed_defined,
                print_supported );
        }


        internal override void ctl_apply( object sender )
        {
            if (has_shapes())
            {
                ShapeCommands.SetPlacement cmd = new ShapeCommands.SetPlacement(the_shape_());

                // The Checked tests mean a radio button sets a placement only when it is the one
                // being checked; a button reaching here unchecked matches no branch, and the
                // command goes to process_cmd with nothing set.
                if ( sender == buttons_[0] && buttons_[0].Checked )
                    cmd.set_placement( Placement.MoveAndSize );
                else if ( sender == buttons_[1] && buttons_[1].Checked )
                    cmd.set_placement( Placement.Move );
                else if ( sender == buttons_[2] && buttons_[2].Checked )
                    cmd.set_placement( Placement.FreeFloating );
                else if ( sender == printed_ )
                    cmd.set_print_object( printed_.Checked );

                process_cmd( cmd );
            }
        }


        private void init_ctls( object sender, System.EventArgs e )
        {
            update_from_cmd( sender );
        }
    }
    
    
    // Two CheckBoxes:
    // 0: Locked
    // 1: Lock text
    internal class LockBinding : ChartShapeControl
    {
        /// <summary>
        /// pu holds the Locked box (0 above) and pt the Lock text box (1); ctl_apply matches the
        /// sender against them by reference.
        /// </summary>
        FormCheckBox pu;
        FormCheckBox pt;

        internal LockBinding(ControlNoteDraft note, Control control, FormCheckBox locked_box, FormCheckBox lock_text_box) : 
            base( note, control )
        {
            pu = locked_box;
            pt = lock_text_box;
            pu.CheckStateChanged += new EventHandler( init_ctls );
            pt.CheckStateChanged += new EventHandler( init_ctls );
        }


        internal override void ctl_solve()
        {
            bool checked_0 = false;
            bool defined_0 = true;
            bool supported_0 = false;
            bool checked_1 = false;
            bool defined_1 = true;
            bool supported_1 = false;

            if (has_shapes())
            {
                ShapeFeatures features = the_option();

                supported_0 = (features & ShapeFeatures.Locked) != 0;

                if (supported_0)
                {
                    checked_0 = the_shape_().Locked;
                    defined_0 = the_shape_().LockedDefined;
                }
                else if (has_text_shape())
                {
                    checked_0 = defined_0 = true;
                }

                // LockText is read from the range's TextFrame only when its feature bit is set;
                // otherwise the second box stays unchecked, defined and unsupported.
                supported_1 = (features & ShapeFeatures.LockText) != 0;

                if (supported_1)
                {
                    ITextFrame frame = the_shape_().TextFrame;

                    checked_1 = frame.LockText;
                    defined_1 = frame.LockTextDefined;
                }
            }

            ColUt.sub_fill_checkbox(
                pu,
                checked_0,
                defined_0,
                supported_0 );

            ColUt.sub_fill_checkbox(
                pt,
                checked_1,
                defined_1,
                supported_1 );
        }


        internal override void ctl_apply( object sender )
        {
            if (has_shapes())
            {
                ShapeCommands.SetLock cmd = new ShapeCommands.SetLock(the_shape_());

                // A sender that matches neither box leaves the command empty, and it is still
                // passed to process_cmd.
                if ( sender == pu )
                    cmd.set_locked( pu.Checked );
                else if ( sender == pt )
                    cmd.set_lock_text( pt.Checked );

                process_cmd( cmd );
            }
        }

        private void init_ctls( object sender, System.EventArgs e )
        {
            update_from_cmd( sender );
        }
    }
}
