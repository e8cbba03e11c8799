/*
 * Keeps one static operator list shared by the whole program and looks operators up in it by
 * exact, case-sensitive name.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LorreNo
{
    public class SelectedOD
    {
        public static OperatorList DefinedOperators = new OperatorList();
        public static string Filekey = "";

        public static bool OperatorExists(string n)
        {
            // Linear search; when names are duplicated, only the first match counts, in this
            // lookup and in the others.
            foreach (OperatorDefinition od in DefinedOperators)
            {
                if (od.Name == n)
                    return true;
            }
            return false;
        }

        public static int OperatorInputCountGet(string n)
        {
            foreach (OperatorDefinition od in DefinedOperators)
            {
                if (od.Name == n)
                    return od.Operands.Inputs.Count;
            }
            // -1 signals that no operator of that name exists.
            return -1;
        }

        public static int OperatorOutputCountGet(string n)
        {
            foreach (OperatorDefinition od in DefinedOperators)
            {
                if (od.Name == n)
                    return od.Operands.Outputs.Count;
            }
            return -1;
        }

        public static OperatorDefinition OperatorGet(string n)
        {
            foreach (OperatorDefinition od in DefinedOperators)
            {
                if (od.Name == n)
                    return od;
            }
            // Null when no name matches, so callers must check the result before using it.
            return null;
        }
    }
}
