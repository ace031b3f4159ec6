/*
 * Declares the condition kinds and the operator sets used by toggles, one set per value type. Each
 * enum numbers its members from 0 in listed order; for example, dateoperators.smallerequal is 3,
 * so reordering members changes their numbers.
 */
namespace ProductDefinitionObjectClass
{
    public enum conditiontypes
    {
        text
        ,number
        ,date
        ,time
    };
    public enum showhideoperators
    {
        show
        ,hide
    };
    public enum textbooloperators
    {
        equal
        ,notequal
    };
    public enum dateoperators
    {
       equal
       ,notequal
       ,smaller
       ,smallerequal
       ,larger
       ,largerequal
    };
    public enum numberoperators
    {
        equal
        ,notequal
        ,smaller
        ,smallerequal
        ,larger
        ,largerequal
    };
    public enum timeoperators
    {
        equal
        ,notequal
        ,smaller
        ,smallerequal
        ,larger
        ,largerequal
    };
    public enum valuetypes
    {
        value
        ,field
    };
}
