/*
 * Business object over exempt training rows; its overrides turn null columns into sentinel values
 * instead of throwing.
 */
using System;
using TelreRo.Common; 
using TelreRo.Common.DAL;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
	public class ExemptTraining : DAL._EXEMPTTRAINING
	{
		public ExemptTraining() 
		{	
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

        #region Properties

        public override System.DateTime COMPLETIONDATE
        {
            get
            {
                // MinValue stands for no completion date, so callers compare against it rather
                // than checking for null.
                if (this.IsColumnNull("COMPLETIONDATE"))
                    return System.DateTime.MinValue;
                return base.COMPLETIONDATE;
            }
            set
            {
                base.COMPLETIONDATE = value;
            }
        }

        public override int COURSEVERSION
        {
            get
            {
                // -1 marks a missing course version; real versions start at 1 elsewhere in this
                // module.
                if (this.IsColumnNull("COURSEVERSION"))
                    return -1;
                return base.COURSEVERSION;
            }
            set
            {
                base.COURSEVERSION = value;
            }
        }

        #endregion
	}
}
