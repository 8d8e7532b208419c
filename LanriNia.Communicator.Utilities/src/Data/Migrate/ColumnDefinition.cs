namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    /// <summary>
    /// Holds one column's name and type as plain strings; neither is checked here.
    /// </summary>
    public class ColumnDefinition
    {
        /// <summary>
        /// Column field name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Column data type
        /// </summary>
        public string DataType { get; set; }
    }
}
