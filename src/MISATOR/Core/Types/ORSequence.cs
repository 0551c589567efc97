/*
 * Groups child clauses into one bracketed expression joined by the dialect's OR token. Each child
 * may itself be an ORSequence, so groups nest.
 */
using MISATOR.Core.Interfaces;
using MISATOR.Core.Collections;
using MISATOR.Core.SqlGenerator;

namespace MISATOR.Core.Types
{
    public class ORSequence : IClause
    {
        private ConditionCollection _ChildNodes = new ConditionCollection();

        public ConditionCollection ChildNodes
        {
            get { return _ChildNodes; }
            set { _ChildNodes = value; }
        }

        public string GetClause(ISqlConstants constants)
        {
            string result = constants.OpenBracket;

            // Each child renders itself, so nested sequences are bracketed in turn.
            foreach (IClause condition in ChildNodes)
            {
                result += condition.GetClause(constants);
                result += constants.OR;
            }

            // Trims the OR token added after the last child. Example: children A and B give open
            // bracket, A, OR, B, OR; removing one OR length leaves the bracketed A OR B.
            result = result.Substring(0, result.Length - constants.OR.Length);

            return result + constants.CloseBracket;
        }
    }
}
