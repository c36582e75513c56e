using System.Collections.Generic;

namespace MzDataAccess
{
    /// <summary>
    /// Comparisons of a field with a value, all of which must hold.
    /// </summary>
    public class DataWhereFilter
    {
        public enum DataWhereFilterItemType
        {
            Normal
        }

        public enum DataWhereFilterOperator
        {
            Equal,
            GreaterOrEqual,
            LessOrEqual
        }

        public List<(string Field, DataWhereFilterOperator Operator, object Value)> Items { get; } = new();

        public void AddFilterItem(
            DataWhereFilterItemType itemType, string field, DataWhereFilterOperator filterOperator, object value)
        {
            Items.Add((field, filterOperator, value));
        }
    }

    /// <summary>
    /// Fields that must each contain a text.
    /// </summary>
    public class DataLikeFilter
    {
        public List<(string Field, string Value)> Items { get; } = new();

        public void AddFilterItem(string field, string value)
        {
            Items.Add((field, value));
        }
    }

    /// <summary>
    /// Fields to sort on, ascending, in the order added.
    /// </summary>
    public class DataOrderByFilter
    {
        public List<string> Fields { get; } = new();

        public void AddFilterItem(string field)
        {
            Fields.Add(field);
        }
    }
}
