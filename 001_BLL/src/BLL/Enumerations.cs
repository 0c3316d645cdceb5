namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Which personnel a selection list holds.
	/// </summary>
	public enum PersonnelScope
	{
		All,
		AllSupervisors,
		AllTrainers,
		Active,
		ActiveSupervisors,
		ActiveTrainers
	}

	/// <summary>
	/// Personnel status pick-list values.
	/// </summary>
	public enum PersonnelStatus
	{
		Active = 5,
		Inactive = 6
	}

	/// <summary>
	/// Pick-list values that the code refers to by name.
	/// </summary>
	public enum PickListValues
	{
		TrainingStatusEnrolled = 1,
		TrainingStatusCompleted = 2,
		TrainingStatusExempt = 3
	}

	/// <summary>
	/// Properties of a transcript (training) record.
	/// </summary>
	public class TranscriptStatusProperties
	{
		/// <summary>
		/// Training status pick-list values.
		/// </summary>
		public enum Status
		{
			Enrolled = 1,
			Completed = 2,
			Exempt = 3
		}
	}

	/// <summary>
	/// System roles of the application.
	/// </summary>
	public class SystemRole
	{
		/// <summary>
		/// System role pick-list values.
		/// </summary>
		public class ID
		{
			public const int SystemAdministrator = 20;
			public const int TrainingRecordsAdministrator = 21;
		}
	}
}
