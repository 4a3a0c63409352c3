/*
 * Saves, validates, soft-deletes and loads category records by building SQL text and running it
 * through helpers inherited from DatabaseGlobal. Data for a save arrives as a Hashtable of column
 * values. AddorEditCategory runs validateCategory first and only then decides, from CategoryId,
 * between an update and an insert. Deletion is refused while employees still reference the
 * category; otherwise the row is kept but marked inactive. GetCategoryDetails reads one row into a
 * Category and fills in fixed defaults for NULL columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Collections;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class CategoryManagement : DatabaseGlobal
    {

        /// <summary>
        /// Returns a message string in every case: either a validation error, or a success text
        /// after the statement has run. Note that the caller's Hashtable is changed, because
        /// CategoryId is removed from it in both branches.
        /// </summary>
        public string AddorEditCategory(Hashtable objHashtable, string FilterExpression)
        {
            // Validation must run before CategoryId is removed, because validateCategory reads
            // that key to exclude the record itself from the duplicate-name check.
            string ValidateMessage = validateCategory(objHashtable);
            string sqlQuery = "";

            if (ValidateMessage == "")
            {
                // A CategoryId above zero means an existing row to update. Zero or a negative
                // value means a new row. For example, 7 updates the row matched by
                // FilterExpression, while 0 inserts.
                if (Convert.ToInt16(objHashtable["CategoryId"]) > 0)
                {
                    // Removing the key keeps the id out of the column/value pairs given to the
                    // command builder. FilterExpression alone selects the row to update.
                    objHashtable.Remove("CategoryId");
                    sqlQuery = this.generateUpdateCommand("Categories", objHashtable, FilterExpression);

                    eTime_ExecuteNonQuery(sqlQuery);
                    return "Category Updated Successfully.";
                }
                else
                {
                    // The id is dropped here too, so the new row's id is not taken from the
                    // Hashtable.
                    objHashtable.Remove("CategoryId");
                    sqlQuery = this.generateInsertCommand("Categories", objHashtable);
                    eTime_ExecuteNonQuery(sqlQuery);
                    return "Category Added Successfully.";
                }
            }
            else
            {
                return ValidateMessage;
            }
        }

        /// <summary>
        /// Returns an empty string when the data is valid, and AddorEditCategory treats only that
        /// empty string as success. The CategorySName key must hold a non-null value, because
        /// ToString is called on it directly.
        /// </summary>
        public string validateCategory(Hashtable objHashtable)
        {
            // Validate Category Name
            if (objHashtable["CategorySName"].ToString().Trim() == "")
            {
                return "Please enter the Category name.";
            }
            else if (objHashtable["CategorySName"].ToString().Trim().Length > 50)
            {
                // The check runs on the trimmed name: 50 characters pass and 51 are rejected.
                // Surrounding spaces do not count.
                return "Please enter the Category name with less than 50 character.";
            }
            else
            {            

                // Counts only active rows (RecordStatus=1) with the same name, other than this
                // category's own id. A new record passes id 0, so it is compared against all
                // active rows. Single quotes are doubled so that a name such as O'Brien stays
                // inside the SQL string literal.
                string sqlQuery = "SELECT Count(*) from Categories where CategorySName='" + objHashtable["CategorySName"].ToString().Replace("'", "''") + "' and CategoryId<>" + Convert.ToInt64(objHashtable["CategoryId"]).ToString() + " and RecordStatus=1";
                int RecordCount = Convert.ToInt16(base.eTime_ExecuteScalar(sqlQuery));
                if (RecordCount > 0)
                {
                    return "Category Name is already exists";
                }
                return "";
            }
        }

        /// <summary>
        /// Returns a message rather than throwing, both when the delete is refused and when it
        /// succeeds.
        /// </summary>
        public string DeleteCategory(int CategoryId)
        {
            // Any Employees row with this CategoryId blocks deletion, because the count does not
            // filter on any status column.
            string sqlQuery = "SELECT Count(*) from Employees where CategoryId=" + CategoryId.ToString();
            // Soft delete: the row stays in the table but is renamed (for example, Staff becomes
            // Del_Staff) and set to RecordStatus=0. The duplicate check in validateCategory then
            // ignores it.
            string deleteQuery = "Update  Categories set CategorySName='Del_'+CategorySName,RecordStatus=0 where CategoryId=" + CategoryId.ToString();

            int RecordCount = 0;

            RecordCount = Convert.ToInt16(base.eTime_ExecuteScalar(sqlQuery));

            if (RecordCount > 0)
            {
                return "Employee exists in this category, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(deleteQuery);
                return "Category Deleted Successfully.";
            }
           
        }

        /// <summary>
        /// Builds a Category from the single row with this id. If there is no row, or a column read
        /// fails, the exception is swallowed, and the object is returned with only the fields
        /// assigned before the failure.
        /// </summary>
        public Category GetCategoryDetails(int CategoryId)
        {

            Category Category = new Category();

            string sqlQuery = "select * from Categories where CategoryId=" + CategoryId.ToString();

            OleDbDataReader Reader = eTime_ExecuteReader(sqlQuery);

            // The result of Read is not checked. When no row exists, the first column access below
            // throws inside the try block, so the failure is absorbed there.
            Reader.Read();

            try
            {


                // Numeric columns that are NULL become 0 for the flag properties and the string
                // "0" for the minute and amount properties. This keeps later Convert calls on
                // these properties from meeting DBNull.
                Category.CategoryId = Convert.ToInt16(Reader["CategoryId"].ToString());
                Category.CategoryName = Reader["CategoryName"].ToString();
                Category.CategorySName = Reader["CategorySName"].ToString();
                // A NULL OTFormula is shown as the text "OT Not Applicable" rather than an empty
                // value.
                Category.OTFormula = Reader["OTFormula"] == DBNull.Value ? "OT Not Applicable" : Reader["OTFormula"].ToString();
                Category.MinOT = Reader["MinOT"] == DBNull.Value ? "0" : Reader["MinOT"].ToString();
                Category.IsMaxOT = Reader["IsMaxOT"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsMaxOT"]);
                Category.MaxOT = Reader["MaxOT"] == DBNull.Value ? "0" : Reader["MaxOT"].ToString();

                Category.IsConsiderFirstAndLastPunch = Reader["IsConsiderFirstAndLastPunch"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsConsiderFirstAndLastPunch"]);


                Category.GraceTimeForLateComing = Reader["GraceTimeForLateComing"] == DBNull.Value ? "0" : Reader["GraceTimeForLateComing"].ToString();
                Category.GracetimeForEarlyGoing = Reader["GracetimeForEarlyGoing"] == DBNull.Value ? "0" : Reader["GracetimeForEarlyGoing"].ToString();

                Category.IsNeglectLastInPunch = Reader["IsNeglectLastInPunch"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsNeglectLastInPunch"]);

                Category.IsWeeklyOff1 = Reader["IsWeeklyOff1"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsWeeklyOff1"]);

                // Weekly-off day names default to an empty string, not "0", when NULL.
                Category.WeeklyOff1Day = Reader["WeeklyOff1Day"] == DBNull.Value ? "" : Reader["WeeklyOff1Day"].ToString();

                Category.IsWeeklyOff2 = Reader["IsWeeklyOff2"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsWeeklyOff2"]);

                 Category.WeeklyOff2Day = Reader["WeeklyOff2Day"] == DBNull.Value ? "" : Reader["WeeklyOff2Day"].ToString();
                 Category.WeeklyOff2days = Reader["WeeklyOff2days"] == DBNull.Value ? "" : Reader["WeeklyOff2days"].ToString();
                 

                Category.IsDeductBreakHourFromD = Reader["IsDeductBreakHourFromD"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsDeductBreakHourFromD"]);
                Category.IsCHalfForLessD = Reader["IsCHalfForLessD"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsCHalfForLessD"]);
                Category.CHalfForLessDMins = Reader["CHalfForLessDMins"] == DBNull.Value ? "0" : Reader["CHalfForLessDMins"].ToString();

                Category.IsCAbsentDisLessThan = Reader["IsCAbsentDisLessThan"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsCAbsentDisLessThan"]);
                Category.CAbsentDisLessThanMins = Reader["CAbsentDisLessThanMins"] == DBNull.Value ? "0" : Reader["CAbsentDisLessThanMins"].ToString();

                 Category.IsDeductBreakHourFromD = Reader["IsDeductBreakHourFromD"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsDeductBreakHourFromD"]);
                Category.ISCHALFFORLESSD_P = Reader["ISCHALFFORLESSD_P"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["ISCHALFFORLESSD_P"]);
                Category.CHalfForLessDMins_P = Reader["CHalfForLessDMins_P"] == DBNull.Value ? "0" : Reader["CHalfForLessDMins_P"].ToString();
                Category.IsCAbsentDisLessThan_P = Reader["IsCAbsentDisLessThan_P"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsCAbsentDisLessThan_P"]);
                Category.CAbsentDisLessThanMins_P = Reader["CAbsentDisLessThanMins_P"] == DBNull.Value ? "0" : Reader["CAbsentDisLessThanMins_P"].ToString();

                Category.IsPrefixMarkWOAndHAbsent = Reader["IsPrefixMarkWOAndHAbsent"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsPrefixMarkWOAndHAbsent"]);
                Category.IsSuffixMarkWOAndHAbsent = Reader["IsSuffixMarkWOAndHAbsent"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsSuffixMarkWOAndHAbsent"]);
                Category.IsBothMarkWOAndHAbsent = Reader["IsBothMarkWOAndHAbsent"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsBothMarkWOAndHAbsent"]);
                Category.IsMark = Reader["IsMark"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsMark"]);
                Category.AbsentType = Reader["AbsentType"] == DBNull.Value ? "0" : Reader["AbsentType"].ToString();


                Category.LateDay = Reader["LateDay"] == DBNull.Value ? "0" : Reader["LateDay"].ToString();
                Category.IsMarkHalfDay_LateBy = Reader["IsMarkHalfDay_LateBy"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsMarkHalfDay_LateBy"]);
                Category.MarkHalfDay_LateByMins = Reader["MarkHalfDay_LateByMins"] == DBNull.Value ? "0" : Reader["MarkHalfDay_LateByMins"].ToString();
                Category.IsMarkHalfDay_EarlyGoing = Reader["IsMarkHalfDay_EarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsMarkHalfDay_EarlyGoing"]);
                Category.MarkHalfDay_EarlyGoing = Reader["MarkHalfDay_EarlyGoing"] == DBNull.Value ? "0" : Reader["MarkHalfDay_EarlyGoing"].ToString();

                // A NULL single-punch rule falls back to the text "In punch + 1 mins".
                Category.ForSinglePunch = Reader["ForSinglePunch"] == DBNull.Value ? "In punch + 1 mins" : Reader["ForSinglePunch"].ToString();
                Category.IsConsiderEarlyComingPunch = Reader["IsConsiderEarlyComingPunch"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsConsiderEarlyComingPunch"]);
                Category.IsConsiderLateGoingPunch = Reader["IsConsiderLateGoingPunch"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsConsiderLateGoingPunch"]);
                Category.ConsiderWP_HPInOT = Reader["ConsiderWP_HPInOT"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["ConsiderWP_HPInOT"]);
                Category.IsCalculateHalfCompOff = Reader["IsCalculateHalfCompOff"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsCalculateHalfCompOff"]);
                Category.CalculateHalfCompOffMins = Reader["CalculateHalfCompOffMins"] == DBNull.Value ? "0" : Reader["CalculateHalfCompOffMins"].ToString();
                Category.IsCalculateNoCompOff = Reader["IsCalculateNoCompOff"] == DBNull.Value ? 0 : Convert.ToInt16(Reader["IsCalculateNoCompOff"]);
                Category.CalculateNoCompOffMins = Reader["CalculateNoCompOffMins"] == DBNull.Value ? "0" : Reader["CalculateNoCompOffMins"].ToString();

                
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs whether or not a read failed, so the reader is closed before the Category
                // is returned.
                Reader.Close();
            }
            return Category;
        }


    }
}
