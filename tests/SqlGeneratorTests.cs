/*
 * Pins the exact text that entities and conditions produce through MSAccessSqlGenerator, spaces
 * included: names go in square brackets and strings in single quotes, joined with the padding the
 * generator adds. The entity tests build whole statements through GetSQLStatement. The condition
 * tests call GetClause with the generator's Costants to check one clause, literal or operator on
 * its own.
 */
using System.Globalization;
using MISATOR.Core.Collections;
using MISATOR.Core.Enums;
using MISATOR.Core.SqlEntity;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Types;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Access-dialect text that the entities build through MSAccessSqlGenerator, and the WHERE
    /// rules it rests on.
    /// </summary>
    public class SqlGeneratorTests
    {
        private readonly MSAccessSqlGenerator generator = new MSAccessSqlGenerator();

        [Fact]
        public void SelectWritesFieldsTableWhereAndOrderBy()
        {
            SelectEntity select = new SelectEntity("People");
            select.Fields.Add("Name", SqlParameterType.SQLstring);
            select.Fields.Add("Age", SqlParameterType.SQLinteger);
            select.WhereClauses.AddFilter("Age", 18, SqlComparers.EqualMoreThan);
            select.WhereClauses.AddFilter("Name", "Ann", SqlComparers.NotEqual);
            select.OrderBy.Add("Age", SqlOrderTypes.desc);
            select.OrderBy.Add("Name", SqlOrderTypes.asc);
            select.OrderBy.Add("Id");
            // Filters are joined with AND in the order added, and the OrderBy entry added without
            // a direction ends as plain [Id] with no ASC or DESC.
            Assert.Equal(" SELECT  [Name] , [Age]  FROM  [People]  WHERE  [Age]  >= 18 AND  [Name]  <> 'Ann' ORDER BY  [Age]  DESC , [Name]  ASC , [Id] ",
                ((ISqlEntity)select).GetSQLStatement(generator));
        }

        [Fact]
        public void SelectWithoutFieldsWritesAll()
        {
            // A SelectEntity without fields and GetSelect with null fields both fall back to *, so
            // the two paths must render the same text.
            Assert.Equal(" SELECT  *  FROM  [People] ", new SelectEntity("People").GetSQLStatement(generator));
            Assert.Equal(" SELECT  *  FROM  [People] ", generator.GetSelect(null, new SqlTable("People"), null, null));
        }

        [Fact]
        public void InsertWritesFieldsAndValues()
        {
            InsertEntity insert = new InsertEntity("People");
            insert.Fields.Add("Name", SqlParameterType.SQLstring, "Ann");
            insert.Fields.Add("Age", SqlParameterType.SQLinteger, "30");
            // The string Ann is quoted while 30, though passed as text, is written bare; the
            // values are joined by a comma with no padding, unlike the field list.
            Assert.Equal(" INSERT INTO  [People]  (  [Name] , [Age]  )  VALUES  ( 'Ann',30 ) ", insert.GetSQLStatement(generator));
        }

        [Fact]
        public void UpdateWritesAssignmentsAndWhere()
        {
            UpdateEntity update = new UpdateEntity("People");
            update.Fields.Add("Age", SqlParameterType.SQLinteger, "31");
            update.WhereClauses.AddFilter("Name", "Ann", SqlComparers.Equal);
            // Unlike SELECT, the UPDATE and DELETE text ends right after the last literal with no
            // trailing space.
            Assert.Equal(" UPDATE  [People]  SET  [Age]  = 31 WHERE  [Name]  = 'Ann'", update.GetSQLStatement(generator));
        }

        [Fact]
        public void DeleteWritesTableAndWhere()
        {
            DeleteEntity delete = new DeleteEntity("People");
            delete.WhereClauses.AddFilter("Id", 1, SqlComparers.Equal);
            Assert.Equal(" DELETE  FROM  [People]  WHERE  [Id]  = 1", delete.GetSQLStatement(generator));
        }

        /// <summary>
        /// The literal follows the value's runtime type: a quote inside a string is doubled, an int
        /// is bare, a bool comes out as True, and IsNull with a null value writes no literal.
        /// </summary>
        [Theory]
        [InlineData("O'Neil", SqlComparers.Equal, " [Name]  = 'O''Neil'")]
        [InlineData(42, SqlComparers.Equal, " [Name]  = 42")]
        [InlineData(true, SqlComparers.Equal, " [Name]  = True")]
        [InlineData(null, SqlComparers.IsNull, " [Name]  IS NULL ")]
        public void AddFilterWritesTheLiteralByValueType(object value, SqlComparers comparer, string expected)
        {
            ConditionCollection conditions = new ConditionCollection();
            conditions.AddFilter("Name", value, comparer);
            Assert.Equal(expected, conditions[0].GetClause(generator.Costants));
        }

        [Fact]
        public void AddFilterWritesNumbersTheSameInAnyCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes 3.5 as 3,5, so switching the current culture shows that numbers are
            // written the same in any culture; finally restores the culture for later tests on
            // this thread.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ConditionCollection conditions = new ConditionCollection();
                conditions.AddFilter("Price", 3.5, SqlComparers.Equal);
                Assert.Equal(" [Price]  = 3.5", conditions[0].GetClause(generator.Costants));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ConditionWithoutValueWritesFieldAndOperator()
        {
            // Building SqlCondition directly with a null value gives the same text as AddFilter
            // with null and IsNull.
            SqlCondition condition = new SqlCondition(new SqlParameter("Name", SqlParameterType.SQLstring), null, SqlComparers.IsNull);
            Assert.Equal(" [Name]  IS NULL ", condition.GetClause(generator.Costants));
        }

        [Fact]
        public void AddConstraintComparesTwoColumns()
        {
            ConditionCollection conditions = new ConditionCollection();
            conditions.AddConstraint("People.Id", "Orders.PersonId", SqlComparers.Equal);
            // Only the left column is bracketed; the right one is written as given, without
            // quotes, so it is not turned into a string literal.
            Assert.Equal(" [People.Id]  = Orders.PersonId", conditions[0].GetClause(generator.Costants));
        }

        [Fact]
        public void ORSequenceRendersNestedSequences()
        {
            ORSequence inner = new ORSequence();
            inner.ChildNodes.AddFilter("Age", 1, SqlComparers.LessThan);
            inner.ChildNodes.AddFilter("Age", 99, SqlComparers.MoreThan);
            ORSequence outer = new ORSequence();
            outer.ChildNodes.AddFilter("Name", "Ann", SqlComparers.Equal);
            outer.ChildNodes.Add(inner);
            // Each ORSequence wraps its children in parentheses joined by OR, so the inner
            // sequence becomes one bracketed operand of the outer one.
            Assert.Equal(" (  [Name]  = 'Ann' OR  (  [Age]  < 1 OR  [Age]  > 99 )  ) ", outer.GetClause(generator.Costants));
        }

        [Theory]
        [InlineData(SqlComparers.Equal, " = ")]
        [InlineData(SqlComparers.IsNull, " IS NULL ")]
        [InlineData(SqlComparers.MoreThan, " > ")]
        [InlineData(SqlComparers.LessThan, " < ")]
        [InlineData(SqlComparers.EqualMoreThan, " >= ")]
        [InlineData(SqlComparers.EqualLessThan, " <= ")]
        [InlineData(SqlComparers.NotEqual, " <> ")]
        public void MapComparerWritesEachOperator(SqlComparers comparer, string expected)
        {
            // Each operator comes back padded by one space on both sides, and IS NULL carries no
            // right operand.
            Assert.Equal(expected, SqlCondition.MapComparer(comparer, generator.Costants));
        }
    }
}
