/*
 * Provides the base for bindings between Windows Forms controls and the cell range of a
 * ControlNoteDraft, with a nested binding for the Locked and FormulaHidden protection flags. Range
 * access goes through note__(), and ctl_update enables the bound control when range_enabled is
 * true. LockedCheckBinding fills its two check boxes in ctl_solve, and on a change it builds one
 * SetProtection command for whichever box raised it.
 */
using System;
using System.Windows.Forms;

using SpreadsheetGear;

internal abstract class RangeFormControl : SpreadsheetGearFormControl
{
    internal RangeFormControl( ControlNoteDraft note, Control control ) : 
        base( note, control )
    {
    }


    internal RangeFormControl( ControlNoteDraft note, Control control, ErrorProvider error_provider ) : 
        base( note, control, error_provider )
    {
    }

    internal bool has_range()
    {
        return note__().has_range();
    }

    internal IRange the_range()
    {
        return note__().range();
    }

    internal override void ctl_update()
    {
        if ( ctl__() != null )
            ctl__().Enabled = note__().range_enabled();
    }





    // Two CheckBoxes:
    // 1) Locked
    // 2) Hidden
    internal class LockedCheckBinding : RangeFormControl
    {
        /// <summary>
        /// pressed_ holds the Locked box and protected_ holds the Hidden box; ctl_apply matches
        /// them by reference against the sender.
        /// </summary>
        private FormCheckBox pressed_;
        private FormCheckBox protected_;

        internal LockedCheckBinding( ControlNoteDraft note, Control control, FormCheckBox locked_box, FormCheckBox hidden_box ) :
            base( note, control )
        {
            pressed_ = locked_box;
            protected_ = hidden_box;
            pressed_.CheckStateChanged += new EventHandler( init_ctls );
            protected_.CheckStateChanged += new EventHandler( init_ctls );
        }


        internal override void ctl_solve()
        {
            bool locked;
            bool locked_defined;

            bool protected_checked;
            bool protected_defined;

            // Without a range, both boxes show as unchecked and defined; they are always passed to
            // sub_fill_checkbox as supported.
            if ( has_range())
            {
                 locked = the_range().Locked;
                 locked_defined = the_range().LockedDefined;

                 protected_checked = the_range().FormulaHidden;
                 protected_defined = the_range().FormulaHiddenDefined;
            }
            else
            {
                locked = false;
                locked_defined = true;

                protected_checked = false;
                protected_defined = true;
            }
            
            // An undefined flag, such as Locked differing across the selected cells, is passed
            // through as undefined.
            ColUt.sub_fill_checkbox( 
                pressed_,
                locked,
                locked_defined,
                true );

            ColUt.sub_fill_checkbox(
                protected_,
                protected_checked,
                protected_defined,
                true );
        }


        internal override void ctl_apply( object sender )
        {
            if ( has_range())
            {                    
                RangeCommands.SetProtection cmd = new RangeCommands.SetProtection( the_range() );
                // A sender that matches neither box leaves the command with nothing set, and it is
                // still processed.
                if ( sender == pressed_ )
                {
                    cmd.set_locked( pressed_.Checked );
                }
                else if ( sender == protected_ )
                {
                    cmd.set_formula_hidden( protected_.Checked );
                }

                process_cmd( cmd );
            }
        }           
        

        private void init_ctls( object sender, System.EventArgs e )
        {
            update_from_cmd( sender );
        }
    }
}
