// Stand-in for DataTableExtensions.AsDataView (System.Data.DataSetExtensions), which Mono's
// assembly declares but does not implement (it throws PlatformNotSupportedException). Declared in
// the library's own namespace, so the library's calls bind to it rather than to Mono's. Compiled
// only where the OS is not Windows.
using System.Data;

namespace eTimeMate_Library
{
    static class DataTableExtensions
    {
        // A view over every current row of the table, in table order, as the framework's gives.
        public static DataView AsDataView(this DataTable table)
        {
            return new DataView(table);
        }
    }
}
