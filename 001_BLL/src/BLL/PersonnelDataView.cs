using System;
using FirebirdSql.Data.FirebirdClient;
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;



namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for PersonnelDataView.
	/// </summary>
	public class PersonnelDataView : _PERSONNELVIEW
	{
		public PersonnelDataView()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
		
		/// <summary>
		/// Loads at once. If no personnel has this ID, RowCount is 0.
		/// </summary>
		public PersonnelDataView(int personnelID)
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
			this.Where.PERSONNELID.Value = personnelID;
			this.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
			this.Query.Load();
		}

		/// <summary>
		/// Retrieves the value of PERSONNELGROUPID considering null values.
		/// If the value is null, then null is returned.
		/// </summary>
		public object NullablePersonnelGroupID
		{
			get
			{
				// The string form of the column is empty when the column is null, so empty maps to
				// null.
				if (s_PERSONNELGROUPID.Length == 0)
				{
					return null;
				}
				else
				{
					return s_PERSONNELGROUPID;
				}
			}
			set 
			{
				// Null or an empty string sets the column to null. Anything else must convert to
				// Int32, or Convert.ToInt32 throws. For example, "12" is stored as 12.
				if (value == null || value.ToString() == string.Empty)
				{
					this.SetColumnNull(ColumnNames.PERSONNELGROUPID);
				}
				else
				{
					PERSONNELGROUPID = Convert.ToInt32(value);
				}
			}
		}

		/// <summary>
		/// Retrieves the value of SUPERVISORID considering null values. If the value is null,
		/// then null is returned.
		/// </summary>
		public object NullableSupervisorID
		{
			get
			{
				if (s_SUPERVISOR_ID.Length == 0)
				{
					return null;
				}
				else
				{
					return s_SUPERVISOR_ID;
				}
			}
			set 
			{
				if (value == null || value.ToString() == string.Empty)
				{
					this.SetColumnNull(ColumnNames.SUPERVISOR_ID);
				}
				else
				{
					SUPERVISOR_ID = Convert.ToInt32(value);
				}
			}
		}

		/// <summary>
		/// Gets the display name of the supervisor for this personnel record
		/// </summary>
		public string SupervisorDisplayName
		{
			get
			{
				string supervisorDisplayName = "N/A";

				// With no row loaded, "N/A" is returned without reading any column.
				if (this.RowCount == 0)
				{
					return supervisorDisplayName;
				}

				// Tests the string form so that a null supervisor never reaches the typed getter.
				// Each read of this property runs one more query.
				if (string.IsNullOrEmpty(s_SUPERVISOR_ID) == false)
				{
					PersonnelDataView supervisor = new PersonnelDataView();
					supervisor.Where.PERSONNELID.Value = SUPERVISOR_ID;
					supervisor.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
					supervisor.Query.Load();

					// A supervisor ID that matches no record still yields "N/A".
					if (supervisor.RowCount > 0)
					{
						supervisorDisplayName = supervisor.DISPLAYNAME;
					}
				}

				return supervisorDisplayName;
			}
		}

		/// <summary>
		/// Converts each column in the dataview to the local time zone.
		/// </summary>
		public void ConvertUTCToLocalTime()
		{
			if (this.RowCount == 0)
			{
				// no data
				return;
			}

			// The cursor may be on any row, so rewind to convert every row. Each call shifts the
			// times again, so calling it twice converts twice. The changed rows become modified.
			this.Rewind();

			do
			{
				this.DATECREATED = this.DATECREATED.ToLocalTime();
				this.DATEUPDATED = this.DATEUPDATED.ToLocalTime();
			}
			while (MoveNext());
		}

		/// <summary>
		/// Load the specified personnel record with the fewest result columns
		/// possible
		/// </summary>
		/// <param name="personnelID"></param>
		public void LoadPersonnelByID(int personnelID)
		{
			// Clears conditions and result columns left by an earlier query on this object.
			this.Where.WhereClauseReset();
			this.Query.ResultColumnsClear();

			// Only these two columns are loaded, so other column properties hold no data
			// afterwards.
			this.Query.AddResultColumn(ColumnNames.PERSONNELID);
			this.Query.AddResultColumn(ColumnNames.DISPLAYNAME);

			this.Where.PERSONNELID.Value = personnelID;
			this.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
			
			this.Query.Load();
		}

		/// <summary>
		/// Load the names, IDs and supervisor IDs of active personnel who hold
		/// supervisor-level positions.
		/// </summary>
		public bool LoadActiveSupervisors()
		{
			this.Where.WhereClauseReset();
			this.Query.ResultColumnsClear();

			// we only need the following fields
			this.Query.AddResultColumn(ColumnNames.PERSONNELID);
			this.Query.AddResultColumn(ColumnNames.DISPLAYNAMEANDNUMBER);
			this.Query.AddResultColumn(ColumnNames.SUPERVISOR_ID);

			// Only active personnel flagged as supervisors. The And on the first parameter joins
			// it to the next.
			this.Where.PERSONNELSTATUSID.Value = (int)Personnel.Status.Active;
			this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
			this.Where.PERSONNELSTATUSID.Conjuction = WhereParameter.Conj.And;
			this.Where.ISSUPERVISOR.Value = Personnel.Text.Yes;
			this.Where.ISSUPERVISOR.Operator = WhereParameter.Operand.Equal;
			

			return this.Query.Load();
		}

		/// <summary>
		/// Load the names, IDs and supervisor IDs of active personnel who hold
		/// supervisor-level positions, plus the given current supervisor.
		/// </summary>
		public bool LoadActiveSupervisors(int CurrentSupervisorID)
		{
			this.Where.WhereClauseReset();
			this.Query.ResultColumnsClear();

			// we only need the following fields
			this.Query.AddResultColumn(ColumnNames.PERSONNELID);
			this.Query.AddResultColumn(ColumnNames.DISPLAYNAMEANDNUMBER);
			this.Query.AddResultColumn(ColumnNames.SUPERVISOR_ID);

			// Groups the conditions as (active AND supervisor) OR (ID = current). This way the
			// current supervisor stays in the list even if inactive or no longer a supervisor.
			this.Query.OpenParenthesis();

			this.Where.PERSONNELSTATUSID.Value = (int)Personnel.Status.Active;
			this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
			this.Where.PERSONNELSTATUSID.Conjuction = WhereParameter.Conj.And;
			this.Where.ISSUPERVISOR.Value = Personnel.Text.Yes;
			this.Where.ISSUPERVISOR.Operator = WhereParameter.Operand.Equal;
			this.Where.ISSUPERVISOR.Conjuction = WhereParameter.Conj.And;
			
			this.Query.CloseParenthesis();
			this.Query.AddConjunction(WhereParameter.Conj.Or);
			this.Query.OpenParenthesis();

			// TearOff gives a second, separate PERSONNELID parameter, so the same column can be
			// used again inside the OR group.
			WhereParameter PERSONNELID = this.Where.TearOff.PERSONNELID;
			PERSONNELID.Value = CurrentSupervisorID;
			PERSONNELID.Operator = WhereParameter.Operand.Equal;

			this.Query.CloseParenthesis();

			return this.Query.Load();
		}

		/// <summary>
		/// Load the names and IDs of active personnel who are trainers.
		/// </summary>
		public bool LoadActiveTrainers()
		{
			this.Where.WhereClauseReset();
			this.Query.ResultColumnsClear();

			// we only need the following fields
			this.Query.AddResultColumn(ColumnNames.PERSONNELID);
			this.Query.AddResultColumn(ColumnNames.DISPLAYNAMEANDNUMBER);

			this.Where.PERSONNELSTATUSID.Value = (int)Personnel.Status.Active;
			this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
			this.Where.PERSONNELSTATUSID.Conjuction = WhereParameter.Conj.And;
			this.Where.ISTRAINER.Value = Personnel.Text.Yes;
			this.Where.ISTRAINER.Operator = WhereParameter.Operand.Equal;
			

			return this.Query.Load();
		}

		/// <summary>
		/// Load the names and IDs of active personnel who are trainers,
		/// plus the given current trainer.
		/// </summary>
		public bool LoadActiveTrainers(int CurrentTrainerID)
		{
			this.Where.WhereClauseReset();
			this.Query.ResultColumnsClear();

			// we only need the following fields
			this.Query.AddResultColumn(ColumnNames.PERSONNELID);
			this.Query.AddResultColumn(ColumnNames.DISPLAYNAMEANDNUMBER);

			// Same grouping as LoadActiveSupervisors(int): (active AND trainer) OR (ID = current
			// trainer).
			this.Query.OpenParenthesis();

			this.Where.PERSONNELSTATUSID.Value = (int)Personnel.Status.Active;
			this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
			this.Where.PERSONNELSTATUSID.Conjuction = WhereParameter.Conj.And;
			this.Where.ISTRAINER.Value = Personnel.Text.Yes;
			this.Where.ISTRAINER.Operator = WhereParameter.Operand.Equal;
			this.Where.ISTRAINER.Conjuction = WhereParameter.Conj.And;
			
			this.Query.CloseParenthesis();
			this.Query.AddConjunction(WhereParameter.Conj.Or);
			this.Query.OpenParenthesis();

			WhereParameter PERSONNELID = this.Where.TearOff.PERSONNELID;
			PERSONNELID.Value = CurrentTrainerID;
			PERSONNELID.Operator = WhereParameter.Operand.Equal;

			this.Query.CloseParenthesis();

			return this.Query.Load();
		}
	}
}
