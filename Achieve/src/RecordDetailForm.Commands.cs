/*
 * Routes commands for the record detail form through one router shared by all instances, falling
 * back to the base form's routing for commands the router leaves unhandled; a nested controller
 * exposes typed casts of its form and record.
 */
using System;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Achieve.Model;
using Dalriza.Record;
using Infragistics.Win.UltraWinToolbars;

#region RecordDetailForm
public partial class RecordDetailForm : DocumentInformationForm
{
    private static readonly AttributeCommandRouter commandHost;

    #region Constructors (etc.)
    static RecordDetailForm()
    {
        commandHost = new AttributeCommandRouter(typeof(RecordDetailForm), null, null);
	}

    #endregion Constructors (etc.)


    public override bool RouteCommand(CommandInfo command, CommandHandleCode commandHandleCode, Object commandResult)
    {
		// A true result ends routing here, so the base form never sees that command.
		if (commandHost.Handle(this,command,commandHandleCode,commandResult))
			return true;
        return base.RouteCommand(command, commandHandleCode, commandResult);
    }


    public override long GetCommandContextId()
    {
		return (long)Dalriza.Achieve.CommandContexts.ResultAreaInformation;
    }


    #region Contained Controls
	public class OwnerFormInformation : DetailRecordController
	{
        protected new RecordDetailForm DetailSyncEnabled
        {
            // The cast throws InvalidCastException unless the controller belongs to a
            // RecordDetailForm.
            get { return (RecordDetailForm)base.InformationForm; }
        }

        protected new ResultArea TypedInformationForm
        {
            // The cast throws unless the form's Record is a ResultArea.
            get { return (ResultArea)this.DetailSyncEnabled.Record; }
        }

        public OwnerFormInformation()
        {
        }
    }


	#endregion Contained Controls
}
#endregion RecordDetailForm
