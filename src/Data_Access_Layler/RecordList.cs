namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Holds one id and name pair for a default combo box entry.
    /// </summary>
    public class RecordList
    {
        /// <summary>
        /// This property is used as id of the default Combo Box
        /// </summary>
        public int Id;
        /// <summary>
        /// This property is used as description of the default Combo Box
        /// </summary>
        public string Name;

    }
}
