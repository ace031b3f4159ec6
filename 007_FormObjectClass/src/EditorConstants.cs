namespace FormObjectClass
{
    /// <summary>
    /// Strings the editor stores in conditions: a toggle condition's TextValue on a yes/no
    /// question (the same as Condition.C_TOGGLE_TRUE/FALSE), and the ValueField of a condition
    /// that compares two fields.
    /// </summary>
    public static class EditorConstants
    {
        public const string TRUE = Condition.C_TOGGLE_TRUE;
        public const string FALSE = Condition.C_TOGGLE_FALSE;
        public const string FIELD = "field";
    }
}
