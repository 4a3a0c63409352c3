/*
 * Describes a project by its ids, name and description, each exposed through a property over a
 * private field.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Project
    {
        private int _ProjectId;
        private int _CustomerId;
        private string _ProjectName;
        /// <summary>
        /// The admin is stored only as an int id and is not resolved to any user object here.
        /// </summary>
        private int _ProjectAdminId;
        private string _Description;

        public int ProjectId { get { return _ProjectId; } set { _ProjectId = value; } }
        public int CustomerId { get { return _CustomerId; } set { _CustomerId = value; } }
        public string ProjectName { get { return _ProjectName; } set { _ProjectName = value; } }
        public int ProjectAdminId { get { return _ProjectAdminId; } set { _ProjectAdminId = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
    }
}
