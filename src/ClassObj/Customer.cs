/*
 * Holds a customer's name and description as two plain read-write string properties, unchecked.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Customer
    {
        private string _CustomerName;
        private string _Description;

        public string CustomerName { get { return _CustomerName; } set { _CustomerName = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
    }
}
