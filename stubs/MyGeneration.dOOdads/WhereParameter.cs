// A small working stand-in for the MyGeneration dOOdads framework, written from its callers.
using System.Data;

namespace MyGeneration.dOOdads
{
	/// <summary>
	/// One condition of an entity's where clause.
	/// </summary>
	public class WhereParameter
	{
		public enum Operand { Equal, IsNull }
		public enum Conj { And, Or }

		public WhereParameter(string column, IDataParameter parameter)
		{
			this.Column = column;
			this.Operator = Operand.Equal;
			this.Conjuction = Conj.And;
		}

		public string Column { get; private set; }
		public object Value { get; set; }
		public Operand Operator { get; set; }
		public Conj Conjuction { get; set; }
	}

	/// <summary>
	/// One aggregate column of an entity's query.
	/// </summary>
	public class AggregateParameter
	{
		public AggregateParameter(string column, IDataParameter parameter)
		{
			this.Column = column;
		}

		public string Column { get; private set; }
	}
}
