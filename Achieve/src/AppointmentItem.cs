using System;
using System.Collections;
using Microsoft.Office.Interop.Outlook;
using System.Reflection;
using System.Runtime.InteropServices;
using Dalriza.Record;
using Dalriza.InformationManagement;
using Dalriza.Achieve.EventManagement;
using Dalriza.Achieve.Outlook;
using OutlookAppointmentItem = Microsoft.Office.Interop.Outlook.AppointmentItem;

/// <summary>
/// Appointment item wrapper class
/// </summary>
public partial class AppointmentItem : IDisposable
{
	/// <summary>
	/// Outlook appointment item
	/// </summary>
	private OutlookAppointmentItem m_appointment;

	/// <summary>
	/// Disposed flag
	/// </summary>
	private bool m_disposed;

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="value">Appointment item</param>
	public AppointmentItem(OutlookAppointmentItem value)
	{
		this.m_appointment = value;
	}

	/// <summary>
	/// Destructor
	/// </summary>
	~AppointmentItem()
	{
		this.Dispose(false);
	}

	/// <summary>
	/// Dispose
	/// </summary>
	public void Dispose()
	{
		this.Dispose(true);

		// Prevent finalization code from executing.
		// This object will be cleaned up by the Dispose method.
		// Therefore, you should call GC.SupressFinalize to
		// take this object off the finalization queue 
		// and prevent finalization code for this object
		// from executing a second time.
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Returns true if the item starts on or after the specified date
	/// </summary>
	/// <param name="startDate">Start date</param>
	/// <returns>True if the item starts on or after the date</returns>
	public bool StartsOnOrAfter(DateTime startDate)
	{
		return (this.m_appointment.Start >= startDate);
	}

	/// <summary>
	/// Synchronise an appointment between Achieve and Outlook
	/// </summary>
	/// <param name="outlookPreferences">Outlook Preferences</param>
	/// <param name="outlookData">Synchronisation record</param>
	/// <param name="infoAddData">Achieve project data</param>
	/// <param name="skipNextAppCreated">Skip next appointment created flag</param>
	public void SyncAppointment(OutlookPreferences outlookPreferences, SyncRecord outlookData, ProjectDataSet infoAddData, ref bool skipNextAppCreated)
	{
		AppointmentRecord appointment = infoAddData.Appointments.FindById(outlookData.InternalItemId);
		DateTime oldLastExternalItemModifiedDate = outlookData.LastExternalItemModificationDate;
		DateTime oldLastSyncDate = outlookData.LastSyncDate;

		DateTime newLastModificationTime = this.m_appointment.LastModificationTime;

		// Stored now so that a sync taking no other branch still records the Outlook time it has
		// already seen.
		outlookData.LastExternalItemModificationDate = newLastModificationTime;

		if (appointment != null)
		{
			// The record id tag is written and saved on every sync whenever the Achieve record
			// exists, before either direction is chosen.
			this.SetUserProperty(this.m_appointment, "AchieveAppointmentId", appointment.AppointmentId.ToString());
			this.m_appointment.Save();
			// Saving the tag bumps LastModificationTime, so it is read again here; otherwise the
			// tag write would look like a user edit on the next sync.
			outlookData.LastExternalItemModificationDate = this.m_appointment.LastModificationTime;
		}

		if (outlookData.IsImport())
		{

			// appointment was imported from Outlook

			outlookPreferences.Logger.LogMessage("Outlook appointment exists.");

			if (appointment != null)
			{

				// appointment exists in Achieve

				outlookPreferences.Logger.LogMessage("Achieve id: " + appointment.RecordId);
				outlookPreferences.Logger.LogMessage(String.Format("Subject: {0} Start: {1} End: {2} Recurring: {3}", appointment.Subject, appointment.StartDateTime, appointment.EndDateTime, appointment.IsRecurring));

				// For imported items an Outlook change wins: the Achieve change is only checked
				// when Outlook has not changed since the last sync.
				if (newLastModificationTime > oldLastExternalItemModifiedDate)
				{
					outlookPreferences.Logger.LogMessage("Outlook external modification date changed.");

					if (outlookPreferences.ImportAppointments && outlookPreferences.ReimportAppointmentChanges)
					{
						outlookPreferences.Logger.LogMessage("Outlook -> Import modification.");

						// The ref overloads copy Outlook into Achieve; the overloads taking false
						// copy Achieve into Outlook.
						this.MapAppointment(outlookPreferences, appointment, this.m_appointment, ref skipNextAppCreated);
						this.MapUserProperties(outlookPreferences, appointment, this.m_appointment, ref skipNextAppCreated);

					}
					else
					{
						outlookPreferences.Logger.LogMessage("Outlook -> Import not supported.");
					}
				}
				else
				{

					if (appointment.DateModified > oldLastSyncDate)
					{
						outlookPreferences.Logger.LogMessage("Achieve modification date changed.");

						if (outlookPreferences.ExportAppointments)
						{
							try
							{
								// Private Outlook items are never overwritten from Achieve.
								if (this.IsPrivate == false)
								{
									outlookPreferences.Logger.LogMessage("Outlook -> Update.");

									this.MapAppointment(outlookPreferences, appointment, this.m_appointment, false);
									this.MapUserProperties(outlookPreferences, appointment, this.m_appointment);
									this.m_appointment.Save();
									// Read again after Save for the same reason as the tag write
									// above.
									outlookData.LastExternalItemModificationDate = this.m_appointment.LastModificationTime;
								}
								else
								{
									outlookPreferences.Logger.LogMessage("Appointment is private");
								}
							}
							catch (System.Exception ex)
							{
								// A failed update is only logged; the stored Outlook time stays as
								// set above and the sync carries on.
								outlookPreferences.Logger.LogException("Outlook -> Update failed.", ex);
							}
						}
						else
						{
							outlookPreferences.Logger.LogMessage("Outlook -> Update not supported.");
						}
					}
					else
					{
						outlookPreferences.Logger.LogMessage("Outlook -> No update.");
					}
				}
			}
			else
			{

				// appointment does not exist in Achieve

				outlookPreferences.Logger.LogMessage("Appointment does not exist.");

				if (outlookPreferences.PropagateImportAppointmentDelete)
				{
					// Private items are never deleted, and other items only after the user
					// confirms.
					if (this.IsPrivate == false)
					{
						outlookPreferences.Logger.LogMessage("Achieve -> Delete.");

						if (outlookPreferences.RequestOutlookDataDeleteConfirmation(OutlookDataType.Appointment.ToString(), this.m_appointment.Subject))
						{
							this.m_appointment.Delete();
							outlookPreferences.Logger.LogMessage("Deleted.");
							outlookData.DeleteRecord(false, true);
						}
						else
						{
							outlookPreferences.Logger.LogMessage("Delete cancelled.");
						}
					}
					else
					{
						outlookPreferences.Logger.LogMessage("Appointment is private : Achieve -> No delete (appointment is private)");
					}
				}
				else
				{
					outlookPreferences.Logger.LogMessage("Outlook -> Delete not supported.");
				}
			}
		}
		else
		{

			// appointment was exported to Outlook

			outlookPreferences.Logger.LogMessage("Outlook appointment does NOT exist.");

			if (appointment != null)
			{
				outlookPreferences.Logger.LogMessage("Achieve id: " + appointment.RecordId);
				// For exported items the order is reversed: an Achieve change wins over an Outlook
				// change.
				if (appointment.DateModified > oldLastSyncDate)
				{
					outlookPreferences.Logger.LogMessage("Outlook -> Create.");

					this.MapAppointment(outlookPreferences, appointment, this.m_appointment, false);
					this.MapUserProperties(outlookPreferences, appointment, this.m_appointment);
					this.m_appointment.Save();
					outlookData.LastExternalItemModificationDate = this.m_appointment.LastModificationTime;
				}
				else
				{
					if (newLastModificationTime > oldLastExternalItemModifiedDate)
					{
						outlookPreferences.Logger.LogMessage("Outlook external modification date changed.");

						if (outlookPreferences.ImportAppointments && outlookPreferences.ReimportAppointmentChanges)
						{
							outlookPreferences.Logger.LogMessage("Achieve -> Import modification.");

							this.MapAppointment(outlookPreferences, appointment, this.m_appointment, ref skipNextAppCreated);
							this.MapUserProperties(outlookPreferences, appointment, this.m_appointment, ref skipNextAppCreated);

						}
						else
						{
							outlookPreferences.Logger.LogMessage("Achieve -> Outlook Create not supported.");
						}
					}
					else
					{
						outlookPreferences.Logger.LogMessage("Outlook -> Create not supported.");
					}
				}
			}
			else
			{
				outlookPreferences.Logger.LogMessage("Appointment does not exist.");

				if (outlookPreferences.PropagateExportAppointmentDelete)
				{
					if (this.IsPrivate == false)
					{
						outlookPreferences.Logger.LogMessage("Outlook -> Delete.");

						if (outlookPreferences.RequestOutlookDataDeleteConfirmation(OutlookDataType.Appointment.ToString(), this.m_appointment.Subject))
						{
							outlookPreferences.Logger.LogMessage("Deleted.");
							this.m_appointment.Delete();
							outlookData.DeleteRecord(false, true);
						}
						else
						{
							outlookPreferences.Logger.LogMessage("Delete cancelled.");
						}
					}
					else
					{
						outlookPreferences.Logger.LogMessage("Appointment is private : Outlook -> No delete (appointment is private)");
					}
				}
				else
				{
					outlookPreferences.Logger.LogMessage("Achieve -> Delete not supported.");
				}
			}
		}
	}

	/// <summary>
	/// Delete the wrapped item
	/// </summary>
	/// <param name="outlookPreferences">Outlook Preferences</param>
	/// <returns>True if deleted</returns>
	public bool TryDeleteAppointment(OutlookPreferences outlookPreferences)
	{
		// Only the Outlook item is deleted here; the caller must update any sync record.
		if (outlookPreferences.RequestOutlookDataDeleteConfirmation(OutlookDataType.Appointment.ToString(), this.m_appointment.Subject))
		{
			this.m_appointment.Delete();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Create an outlook appointment from an Achieve appointment
	/// </summary>
	/// <param name="outlookPreferences">Outlook Preferences</param>
	/// <param name="appointment">Achieve appointment</param>
	public void ExportAppointment(OutlookPreferences outlookPreferences, AppointmentRecord appointment)
	{
		// The tag is set first so that the single Save below writes it together with the mapped
		// fields.
		this.SetUserProperty(this.m_appointment, "AchieveAppointmentId", appointment.AppointmentId.ToString());
		this.MapAppointment(outlookPreferences, appointment, this.m_appointment, false);
		this.MapUserProperties(outlookPreferences, appointment, this.m_appointment);
		this.m_appointment.Save();
	}

	/// <summary>
	/// Find an Achieve appointment matching the wrapped item
	/// </summary>
	/// <param name="documentModel">Achieve document model</param>
	/// <param name="outlookPreferences">Outlook Preferences</param>
	/// <returns>True if a matching record was found and confirmed</returns>
	public bool FindMatchingRecord(DocumentModel documentModel, OutlookPreferences outlookPreferences)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);

		// All-day items are not filtered on End, because the end dates differ by a day between the
		// two stores (see MatchesRecord).
		if (this.m_appointment.AllDayEvent)
		{
			criteria.AddFilter("StartDateTime", RecordFilterOperator.EqualTo, this.m_appointment.Start);
			criteria.AddFilter("IsAllDayEvent", RecordFilterOperator.EqualTo, true);
		}
		else
		{
			criteria.AddFilter("StartDateTime", RecordFilterOperator.EqualTo, this.m_appointment.Start);
			criteria.AddFilter("EndDateTime", RecordFilterOperator.EqualTo, this.m_appointment.End);
			criteria.AddFilter("IsAllDayEvent", RecordFilterOperator.EqualTo, false);
		}

		if (this.m_appointment.IsRecurring)
		{
			criteria.AddFilter("IsRecurring", RecordFilterOperator.EqualTo, true);
		}
		else
		{
			criteria.AddFilter("IsRecurring", RecordFilterOperator.EqualTo, false);
		}

		ArrayList appointmentList = documentModel.Database.Appointments.SelectBase(criteria);

		foreach (AppointmentRecord appointment in appointmentList)
		{
			// MatchesRecord runs first, so the user is only asked about real candidates; the first
			// confirmed record ends the search, and declining every one returns false.
			if (this.MatchesRecord(appointment) && documentModel.RequestOutlookAppointmentDescriptionConfirmation(this, appointment))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Get previous day
	/// </summary>
	/// <param name="dateTime">Date</param>
	/// <returns>Date of the previous day</returns>
	public static DateTime GetPreviousDay(DateTime dateTime)
	{
		// The time part is dropped, so 11th 00:00 gives 10th 00:00 and 11th 15:30 also gives 10th
		// 00:00.
		return dateTime.AddDays(-1).Date;
	}

	/// <summary>
	/// Get Achieve appointment id
	/// </summary>
	/// <returns>Achieve appointment id</returns>
	public string GetUserPropertyValue()
	{
		// Stays null when there is no tag, when its value is not a string, or when any COM call
		// fails.
		string achieveAppointmentId = null;

		UserProperties userProperties = this.m_appointment.UserProperties;
		if (userProperties != null)
		{
			try
			{
				UserProperty userProperty = userProperties.Find("AchieveAppointmentId", true);
				try
				{
					if (userProperty != null)
					{
						achieveAppointmentId = userProperty.Value as string;
					}
				}
				finally
				{
					SyncEngine.ReleaseComObject(userProperty);
				}
			}
			catch
			{
			}
			finally
			{
				SyncEngine.ReleaseComObject(userProperties);
			}
		}

		return achieveAppointmentId;
	}

	/// <summary>
	/// Does the Achieve appointment match the wrapped item
	/// </summary>
	/// <param name="appointment">Achieve appointment</param>
	/// <returns>True if matching</returns>
	protected bool MatchesRecord(AppointmentRecord appointment)
	{
		// An all-day record only matches an all-day Outlook item. Outlook ends an all-day item at
		// midnight after its last day, so an item on the 10th runs from 10th 00:00 to 11th 00:00,
		// while Achieve stores the 10th as its end date.
		if (appointment.IsAllDayEvent)
		{
			if (this.m_appointment.AllDayEvent)
			{
				DateTime previousDayEnd;
				DateTime outlookStartTime = this.m_appointment.Start;

				if (outlookStartTime.Date == appointment.StartDateTime.Date)
				{
					previousDayEnd = GetPreviousDay(this.m_appointment.End);

					if (appointment.EndDateTime.Date == previousDayEnd.Date)
					{
						return this.m_appointment.Subject == appointment.Subject;
					}
				}
			}
			return false;
		}
		else
		{
			// Timed items must match start and end exactly, to the tick.
			return this.m_appointment.Start == appointment.StartDateTime
				&& this.m_appointment.End == appointment.EndDateTime
				&& this.m_appointment.Subject == appointment.Subject;
		}
	}

	/// <summary>
	/// Set user property value
	/// </summary>
	/// <param name="appointment">Outlook appointment</param>
	/// <param name="name">User property name</param>
	/// <param name="value">User property value</param>
	protected void SetUserProperty(OutlookAppointmentItem appointment, string name, object value)
	{
		UserProperties userProperties = appointment.UserProperties;
		if (userProperties != null)
		{
			try
			{
				// True only when a new text property is created; then the value is stored as its
				// string form.
				bool newValue = false;

				UserProperty userProperty = userProperties.Find(name, true);
				try
				{
					if (userProperty == null)
					{
						// The property type follows the runtime type of value only on creation; an
						// existing property keeps its type and gets value as it is.
						if (value is DateTime)
						{
							userProperty = userProperties.Add(name, OlUserPropertyType.olDateTime, true, Missing.Value);
						}
						else if (value is bool)
						{
							userProperty = userProperties.Add(name, OlUserPropertyType.olYesNo, true, Missing.Value);
						}
						else if ((value is int) || (value is long))
						{
							userProperty = userProperties.Add(name, OlUserPropertyType.olNumber, true, Missing.Value);
						}
						else
						{
							newValue = true;
							userProperty = userProperties.Add(name, OlUserPropertyType.olText, true, Missing.Value);
						}
					}

					if (userProperty != null)
					{
						if (newValue)
						{
							userProperty.Value = value.ToString();
						}
						else
						{
							if (value is DateTime)
							{
								// Dates Outlook cannot hold are replaced by
								// SyncEngine.DefaultStartDate.
								if (!ScheduleRecordBase.HasDate((DateTime)value))
								{
									value = SyncEngine.DefaultStartDate;
								}
							}

							userProperty.Value = value;
						}
					}
				}
				finally
				{
					SyncEngine.ReleaseComObject(userProperty);
				}
			}
			catch
			{
			}
			finally
			{
				SyncEngine.ReleaseComObject(userProperties);
			}
		}
	}

	/// <summary>
	/// Clean up
	/// </summary>
	/// <param name="disposing">Clean up managed objects</param>
	protected virtual void Dispose(bool disposing)
	{
		// The COM reference is released on both the Dispose and the finalizer path; disposing does
		// not change what is done.
		if (!this.m_disposed)
		{
			try
			{
				if (this.m_appointment != null)
				{
					Marshal.ReleaseComObject(this.m_appointment);
					this.m_appointment = null;
				}
			}
			catch (System.Exception)
			{
			}
		}
		// Set even when the release threw, so a second call does nothing.
		this.m_disposed = true;
	}

	#region properties

	/// <summary>
	/// Get entry id
	/// </summary>
	public string EntryId
	{
		get { return this.m_appointment.EntryID; }
	}

	/// <summary>
	/// Property that gets the wrapped appointment item object
	/// </summary>
	/// <remarks>
	/// You MUST release this object with Marshal.ReleaseComObject() when finished with it.
	/// </remarks>
	public OutlookAppointmentItem Appointment
	{
		// Setting a new item does not release the one it replaces; that reference stays with the
		// caller.
		set { this.m_appointment = value; }
		get { return this.m_appointment; }
	}

	/// <summary>
	/// Is the appointment private
	/// </summary>
	public bool IsPrivate
	{
		get
		{
			// Only olPrivate counts; personal and confidential items are reported as not private.
			return (this.m_appointment.Sensitivity == OlSensitivity.olPrivate);
		}
		set
		{
			if (value)
			{
				this.m_appointment.Sensitivity = OlSensitivity.olPrivate;
			}
			else
			{
				// Clearing the flag always writes olNormal, so a personal or confidential item
				// also becomes normal.
				this.m_appointment.Sensitivity = OlSensitivity.olNormal;
			}
		}
	}

	/// <summary>
	/// Is the appointment a meeting
	/// </summary>
	public bool IsMeeting
	{
		// Every status other than olNonMeeting counts as a meeting, a cancelled meeting included.
		get { return (this.m_appointment.MeetingStatus != OlMeetingStatus.olNonMeeting); }
	}

	/// <summary>
	/// Is Disposed flag
	/// </summary>
	public bool IsDisposed
	{
		get { return this.m_disposed; }
	}
	#endregion
}
