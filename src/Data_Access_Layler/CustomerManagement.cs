/*
 * Maintains Customers rows through the inherited DatabaseGlobal helpers. Each save validates, then
 * inserts or updates from a Hashtable, and saves and deletes are answered by a message string. A
 * customer cannot be deleted while Projects rows reference it. GetCustomerDetails copies one row's
 * name and description into a Customer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class CustomerManagement : DatabaseGlobal
    {
        public string AddorEditCustomer(Hashtable objHashtable, string FilterExpression)
        {
            string validationMsg = validateCustomer(objHashtable);
            string updateCmd = "";
            if (validationMsg == "")
            {
                // Validation comes before the removal because validateCustomer reads CustomerId to
                // exclude the edited row. A missing, zero or negative id then inserts, and Remove
                // also strips the key from the caller's table.
                if (Convert.ToInt16(objHashtable["CustomerId"]) > 0)
                {
                    objHashtable.Remove("CustomerId");
                    updateCmd = generateUpdateCommand("Customers", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(updateCmd);
                    return ("Customer Updated Successfully.");
                   
                }
                else
                {
                    objHashtable.Remove("CustomerId");
                    updateCmd = generateInsertCommand("Customers", objHashtable);
                    eTime_ExecuteNonQuery(updateCmd);
                    return ("Customer Added Successfully.");
                }
            }
            else
            {
                return (validationMsg);
            }
        }

        /// <summary>
        /// The name is trimmed before each test, so a trimmed length of 50 passes and 51 is
        /// refused, though the untrimmed value stays in the Hashtable. The clash count skips the
        /// customer's own id, so a new record (id 0) collides with any existing row of that name.
        /// </summary>
        public string validateCustomer(Hashtable objHashtable)
        {
            if (objHashtable["CustomerName"].ToString().Trim() == "")
            {
                return ("Please enter the Customer name.");
            }
            else if (objHashtable["CustomerName"].ToString().Trim().Length > 50)
            {
                return ("Please enter the Customer name with less than 50 character.");
            }
            else
            {
                string selectCmd = "SELECT Count(*) from Customers where CustomerName='" + objHashtable["CustomerName"].ToString().Replace("'", "''") + "' and CustomerId<>" + Convert.ToInt32(objHashtable["CustomerId"]).ToString();
                int remarkCount = Convert.ToInt16(eTime_ExecuteScalar(selectCmd));
                if (remarkCount > 0)
                {
                    return ("Customer Name is already exists");
                }
            }
            return ("");
        }

        public string DeleteCustomer(int CustomerId)
        {
            // The query held in shiftCount counts Projects rows for this customer. Any count above
            // zero blocks the delete; otherwise the Customers row is removed outright.
            string shiftCount = "SELECT Count(*) from Projects where CustomerId=" + CustomerId.ToString();
            string delCmd = "Delete From Customers where CustomerId=" + CustomerId.ToString();
            int count = 0;
            count = Convert.ToInt16(eTime_ExecuteScalar(shiftCount));
            if (count > 0)
            {
                return ("Customer Projects exixts, You can not delete");
            }
            else
            {
                eTime_ExecuteNonQuery(delCmd);
                return ("Customer Deleted Successfully.");
            }
        }

        public Customer GetCustomerDetails(int CustomerId)
        {
            Customer objCustomer = new Customer();
            string selectCmd = "select * from Customers where CustomerId=" + CustomerId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(selectCmd);
            // The id must match a row, since the result of Read is not checked. Only CustomerName
            // and Description are filled.
            objReader.Read();
            objCustomer.CustomerName = objReader["CustomerName"].ToString();
            objCustomer.Description = objReader["Description"].ToString();            
            objReader.Close();
            return objCustomer;
        }
    }
}
