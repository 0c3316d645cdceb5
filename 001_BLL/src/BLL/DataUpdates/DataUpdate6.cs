/*
 * One-off data update. It gives Exempt transcript rows with no completion date the end time of
 * their class session. Class session end times are read once into a static lookup. Rows whose
 * session has no usable end time are left unchanged. All changed transcripts are saved together
 * without an authorization check.
 */
using System;
using System.Collections;
using TelreRo.Common;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    class DataUpdate6
    {
        /// <summary>
        /// Filled only when at least one matching transcript exists and ClassSessions has rows;
        /// otherwise it stays null.
        /// </summary>
        static Hashtable classSessions; // ClassSessionID/EndDateTime
        public DataUpdate6()
        {
        }

        public static void Execute()
        {
            try
            {
                updateCompletionDates();
            }
            catch (Exception ex)
            {
                // Wraps any failure, keeping only the inner message text, not the inner exception.
                throw new ApplicationException("DataUpdate6 failed.  " + ex.Message);
            }
        }

        private static void updateCompletionDates()
        {
            Transcript tr = new Transcript();
            tr.UpdateEnrolledStudentsCountWhenSaving = false;
            tr.Where.Status_ID.Value = (int)PickListValues.TrainingStatusExempt;
            tr.Where.Status_ID.Operator = WhereParameter.Operand.Equal;
            tr.Where.Status_ID.Conjuction = WhereParameter.Conj.And; 
            tr.Where.CompletionDate.Operator = WhereParameter.Operand.IsNull;
            tr.Query.Load();
            if (tr.RowCount > 0)
            {
                loadClassSessionHashTable();
                do 
                {
                    DateTime cd = getCompletionDate(tr.ClassSession_ID);
                    // MinValue means no end time was found for the session, so the row is skipped.
                    if (cd > DateTime.MinValue && tr.IsColumnNull("CompletionDate"))
                    {
                        tr.CompletionDate = cd;
                        tr.DateUpdated = DateTime.Now;
                    }
                } while (tr.MoveNext());
                tr.SaveWithoutAuthorizationCheck();
            }
        }

        private static void loadClassSessionHashTable()
        {
            ClassSessions sessions = new ClassSessions();
            sessions.LoadAll();
            if (sessions.RowCount > 0)
            { 
                classSessions = new Hashtable();
                do
                {
                    classSessions.Add(sessions.ClassSessionID, sessions.EndDateTime);
                } while (sessions.MoveNext());
            }

        }

        private static DateTime getCompletionDate(int ClassSessionID)
        {
            // A missing key gives a null lookup value, and Convert.ToDateTime(null) returns
            // MinValue. A DBNull value or a null table throws, and the empty catch also returns
            // MinValue.
            DateTime date = DateTime.MinValue;
            try
            {
                date = Convert.ToDateTime(classSessions[ClassSessionID]);
            }
            catch
            {
            }
            return date;
        }
    }
}
