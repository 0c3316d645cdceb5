// A small working stand-in for the MyGeneration dOOdads framework, written from its callers.
using System.Collections;

namespace MyGeneration.dOOdads
{
	/// <summary>
	/// Builds and runs the SELECT of an entity from its result columns and where clause.
	/// </summary>
	public class DynamicQuery
	{
		private BusinessEntity entity;
		private ArrayList resultColumns = new ArrayList();
		private ArrayList whereItems = new ArrayList();
		/// <summary>
		/// In this stub, aggregates are collected but Load never adds them to the SELECT, unlike
		/// dOOdads, which emits aggregate parameters as result columns.
		/// </summary>
		private ArrayList aggregates = new ArrayList();

		public DynamicQuery(BusinessEntity entity)
		{
			this.entity = entity;
		}

		public void AddResultColumn(string columnName)
		{
			resultColumns.Add("\"" + columnName + "\"");
		}

		public void ResultColumnsClear()
		{
			resultColumns.Clear();
		}

		public void OpenParenthesis()
		{
			whereItems.Add("(");
		}

		public void CloseParenthesis()
		{
			whereItems.Add(")");
		}

		public void AddConjunction(WhereParameter.Conj conjunction)
		{
			whereItems.Add(conjunction);
		}

		public void AddWhereParameter(WhereParameter parameter)
		{
			whereItems.Add(parameter);
		}

		public void FlushWhereParameters()
		{
			whereItems.Clear();
		}

		public void AddAggregateParameter(AggregateParameter parameter)
		{
			aggregates.Add(parameter);
		}

		public void FlushAggregateParameters()
		{
			aggregates.Clear();
		}

		/// <summary>
		/// Loads the rows that match; true when there is at least one.
		/// </summary>
		public bool Load()
		{
			ArrayList values = new ArrayList();
			string where = string.Empty;
			object previous = null;
			foreach (object item in whereItems)
			{
				WhereParameter parameter = item as WhereParameter;
				if (parameter != null)
				{
					if (previous != null && !"(".Equals(previous) && !(previous is WhereParameter.Conj))
					{
						where += " " + parameter.Conjuction.ToString().ToUpper();
					}
					where += " \"" + parameter.Column + "\"";
					if (parameter.Operator == WhereParameter.Operand.IsNull)
					{
						where += " IS NULL";
					}
					else
					{
						where += " = @p" + values.Count;
						values.Add(parameter.Value);
					}
				}
				else
				{
					where += " " + item.ToString().ToUpper();
				}
				previous = item;
			}
			string sql = "SELECT " + (resultColumns.Count == 0 ? "*" : string.Join(", ", (string[])resultColumns.ToArray(typeof(string))))
				+ " FROM \"" + entity.QuerySource + "\"" + (where.Length == 0 ? "" : " WHERE" + where);
			return entity.Fill(sql, values);
		}
	}
}
