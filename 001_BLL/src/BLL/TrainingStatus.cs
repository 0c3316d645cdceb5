using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Works out the status of a person's required training.
	/// </summary>
	public class TrainingStatus
	{
		/// <summary>
		/// How often a required course must be retaken.
		/// </summary>
		public class RequirementType
		{
			public const int OneTime = 1;
			public const int RecertificationInterval = 2;
			public const int RecertificationVersion = 3;
		}

		/// <summary>
		/// Unit of a recertification interval.
		/// </summary>
		public class RequirementUnit
		{
			public const int Day = 1;
			public const int Week = 2;
			public const int Month = 3;
			public const int Year = 4;
		}

		/// <summary>
		/// Returns "Overdue" when the expiration date has passed or, for a version requirement,
		/// the person's trained and exempt versions are older than the required one, "Current"
		/// when the person has trained or been exempted, and "Not Trained" otherwise.
		/// </summary>
		public static string GetStatus(int requirementType, int requirementUnit, int requirementValue,
			int requiredCourseVersion, int maxTrainedCourseVersion, DateTime maxTrainedCompletionDate,
			DateTime expirationDate, DateTime initialDueDate, DateTime exemptDate, int exemptVersion)
		{
			// Compared with today's local date, so an expiration that falls today is not yet
			// overdue. This check comes before any training or exemption is considered.
			if (expirationDate < DateTime.Today)
			{
				return "Overdue";
			}

			// A negative version or DateTime.MinValue means no record. Any one trained or exempt
			// value is enough to move the person off "Not Trained".
			if (maxTrainedCourseVersion >= 0 || exemptVersion >= 0
				|| maxTrainedCompletionDate != DateTime.MinValue || exemptDate != DateTime.MinValue)
			{
				// A version requirement needs the trained or exempt version to reach the required
				// one. Required 3 with trained 2 and exempt 1 gives overdue; trained 3 gives
				// current.
				if (requirementType == RequirementType.RecertificationVersion
					&& maxTrainedCourseVersion < requiredCourseVersion && exemptVersion < requiredCourseVersion)
				{
					return "Overdue";
				}
				return "Current";
			}

			return "Not Trained";
		}
	}
}
