/*
 * An abstract binding that ties a form control to the chart held by a ControlNoteDraft note,
 * enabling the control only while the note reports the chart as enabled. The nested
 * ChartTypeListBinding keeps a category list box and a combo box controller in step with a
 * chart-type model. ctl_solve pushes the model's current type into both controls, and ctl_apply
 * turns the controller's choice into a command. set_model must be called before either of them,
 * because both read model__.
 */
using System;
using System.Windows.Forms;

using SpreadsheetGear.Charts;
using SpreadsheetGear.Commands;

internal abstract class ChartSourceControl : SpreadsheetGearFormControl
{
    internal ChartSourceControl( ControlNoteDraft note, Control control ) : 
        base( note, control )
    {
    }


    internal ChartSourceControl( ControlNoteDraft note, Control control, ErrorProvider error_provider ) : 
        base( note, control, error_provider )
    {
    }

    /// <summary>
    /// True when the note currently holds a chart.
    /// </summary>
    internal bool solved()
    {
        return note__().has_chart();
    }

    internal IChart chart()
    {
        return note__().chart();
    }

    /// <summary>
    /// The null check skips the update when no control is attached. Otherwise Enabled follows the
    /// note's chart_enabled flag.
    /// </summary>
    override internal void ctl_update()
    {
        if ( ctl__() != null )
            ctl__().Enabled = note__().chart_enabled();
    }


    internal class ChartTypeListBinding : ChartSourceControl
    {
        private ComboBoxController chart_category_;
        private ListBox chart_category_list_;
        private ChartTypeModel.State model__;

        /// <summary>
        /// Fills the list from the category details, then hooks list selection changes. The
        /// controller gets cmd_execd as its callback, so commands it runs come back through
        /// update_from_cmd.
        /// </summary>
        internal ChartTypeListBinding( ControlNoteDraft note, Control control, ListBox category_list, ComboBoxController category_controller ) :
            base( note, control )
        {
            chart_category_list_ = category_list;
            chart_category_ = category_controller;

            ColUt.fill_list_items_from_enum_detail_array(
                chart_category_list_,
                ColUt.enum_details( ColUt.ChartTypeCategoryList ) );

            chart_category_list_.SelectedIndexChanged += new EventHandler( combobox_selected_index_changed ); 
            chart_category_.init( new EventHandler( cmd_execd ) );
        }

        /// <summary>
        /// Calls update right after storing the model, so the controls show the new model at once.
        /// </summary>
        internal void set_model( ChartTypeModel.State model )
        {
            model__ = model;
            update();
        }


        internal override void ctl_solve()
        {
            show_chart_type( model__.chart_type() );
        }


        private ChartTypeCategory the_category()
        {
            return ColUt.category_named( chart_category_list_.Text );
        }


        /// <summary>
        /// Acts only while the controller's category list is active. If process_cmd returns false,
        /// the controls are reset to the model's current type, so a rejected choice does not stay
        /// on screen.
        /// </summary>
        internal override void ctl_apply( object sender )
        {
            if ( chart_category_.category_list_active() )
            {
                ChartType chart_type = chart_category_.chart_type();

                Command cmd = model__.set_chart_type_cmd(
                    chart_type );

                if ( !process_cmd( cmd ) )
                    show_chart_type( model__.chart_type() );
            }
        }


        /// <summary>
        /// A category with empty display text has no list entry. In that case the list selection is
        /// cleared (-1), the controller is set to Unknown and refreshed, and the overload is
        /// skipped.
        /// </summary>
        private void show_chart_type( ChartType chart_type )
        {
            ChartTypeCategory category = ColUt.category_of( chart_type );

            if ( ColUt.category_text( category ).Length == 0 )
            {
                chart_category_list_.SelectedIndex = -1;
                chart_category_.set( ChartTypeCategory.Unknown );
                chart_category_.update();
                return;
            }

            this.show_chart_type( category, chart_type );
        }

        /// <summary>
        /// Setting the list's Text selects the matching entry and can raise SelectedIndexChanged.
        /// The category and type are then set on the controller explicitly.
        /// </summary>
        private void show_chart_type( ChartTypeCategory category, ChartType chart_type )
        {
            chart_category_list_.Text = ColUt.category_text( category );
            chart_category_.set( category );
            chart_category_.set( chart_type );
        }


        private void cmd_execd( object sender, EventArgs e )
        {
            update_from_cmd( sender );
        }


        /// <summary>
        /// A category picked by the user in the list is pushed into the controller.
        /// </summary>
        private void combobox_selected_index_changed( object sender, EventArgs e )
        {
            chart_category_.set( this.the_category() );
        }
    } 
}
