/*
 * Reads and writes rows of the CustomerOrder table through SqlHelper, and each column is mirrored
 * by a property that the caller fills before a call. At checkout, the caller sets the properties,
 * gets OrderNo from GetLatestOrderNo and then calls SaveNewOrderOfCustomer. Once payment returns,
 * UpdateCustomerOnlinePaymentStatus writes the transaction fields against that same OrderNo. The
 * admin list and the spreadsheet export share one WHERE clause built from OrderNo,
 * TransactionStatus and UpdatedBy, so both show the same orders in the same order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    public class CustomerOrder
    {
        public int OrderNo { get; set; }
        public DateTime OrderDate { get; set; }
        /// <summary>0 for a buyer who is not signed in.</summary>
        public int CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string CustomerMobileNo { get; set; }
        public string CustomerEmailID { get; set; }
        public string CustomerCompanyName { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerState { get; set; }
        public string CustomerGSTNo { get; set; }
        public int BestSellingReportID { get; set; }
        public string BestSellingReportTitle { get; set; }
        public int OrderTotalMRP { get; set; }
        public int OrderTotalGST { get; set; }
        public int OrderTotalPayable { get; set; }
        public string PaymentOption { get; set; }
        public string TransactionID { get; set; }
        public string InvoiceNo { get; set; }
        /// <summary>"Success" once paid; on the order list the status filter ("TransactionStatus='Success'", "" for all).</summary>
        public string TransactionStatus { get; set; }
        /// <summary>Who changed the order; on the order list the buyer filter ("CustomerID<>0", "" for all).</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        /// <summary>The number the next order takes.</summary>
        public int GetLatestOrderNo()
        {
            // Takes the highest OrderNo and adds one, so an empty table yields 1 and a table whose
            // top order is 41 yields 42; IFNULL turns the NULL that MAX gives on no rows into 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT IFNULL(MAX(OrderNo), 0) + 1 FROM CustomerOrder"));
        }

        /// <summary>The new order's ID.</summary>
        public int SaveNewOrderOfCustomer()
        {
            // UpdatedBy is filled from CustomerName and UpdatedOn from OrderDate, so a new order
            // names its buyer as its last editor. TransactionID, InvoiceNo and TransactionStatus
            // are not inserted and stay at their column defaults until payment is recorded. The
            // second statement returns the rowid of the row just inserted, which is the value the
            // method converts and returns.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"INSERT INTO CustomerOrder (OrderNo, OrderDate, CustomerID, CustomerName, CustomerMobileNo, CustomerEmailID,
                CustomerCompanyName, CustomerAddress, CustomerState, CustomerGSTNo, BestSellingReportID, BestSellingReportTitle, OrderTotalMRP, OrderTotalGST,
                OrderTotalPayable, PaymentOption, UpdatedBy, UpdatedOn) VALUES (@OrderNo, @OrderDate, @CustomerID, @CustomerName, @CustomerMobileNo, @CustomerEmailID,
                @CustomerCompanyName, @CustomerAddress, @CustomerState, @CustomerGSTNo, @BestSellingReportID, @BestSellingReportTitle, @OrderTotalMRP, @OrderTotalGST,
                @OrderTotalPayable, @PaymentOption, @CustomerName, @OrderDate); SELECT last_insert_rowid();",
                SqlHelper.Param("@OrderNo", OrderNo), SqlHelper.Param("@OrderDate", OrderDate), SqlHelper.Param("@CustomerID", CustomerID),
                SqlHelper.Param("@CustomerName", CustomerName), SqlHelper.Param("@CustomerMobileNo", CustomerMobileNo), SqlHelper.Param("@CustomerEmailID", CustomerEmailID),
                SqlHelper.Param("@CustomerCompanyName", CustomerCompanyName), SqlHelper.Param("@CustomerAddress", CustomerAddress), SqlHelper.Param("@CustomerState", CustomerState),
                SqlHelper.Param("@CustomerGSTNo", CustomerGSTNo), SqlHelper.Param("@BestSellingReportID", BestSellingReportID),
                SqlHelper.Param("@BestSellingReportTitle", BestSellingReportTitle), SqlHelper.Param("@OrderTotalMRP", OrderTotalMRP),
                SqlHelper.Param("@OrderTotalGST", OrderTotalGST), SqlHelper.Param("@OrderTotalPayable", OrderTotalPayable), SqlHelper.Param("@PaymentOption", PaymentOption)));
        }

        public SqlDataReader SelectOrderDetailsByOrderNo()
        {
            // Matches on OrderNo alone, so OrderNo must be set before the call.
            return SqlHelper.ExecuteReader("SELECT * FROM CustomerOrder WHERE OrderNo = @OrderNo", SqlHelper.Param("@OrderNo", OrderNo));
        }

        /// <summary>Marks the order paid: the rows changed, -1 when there is no such order.</summary>
        public int UpdateCustomerOnlinePaymentStatus()
        {
            int rows = SqlHelper.ExecuteNonQuery(@"UPDATE CustomerOrder SET TransactionID = @TransactionID, InvoiceNo = @InvoiceNo, PaymentOption = @PaymentOption,
                TransactionStatus = @TransactionStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE OrderNo = @OrderNo",
                SqlHelper.Param("@TransactionID", TransactionID), SqlHelper.Param("@InvoiceNo", InvoiceNo), SqlHelper.Param("@PaymentOption", PaymentOption),
                SqlHelper.Param("@TransactionStatus", TransactionStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", UpdatedOn),
                SqlHelper.Param("@OrderNo", OrderNo));
            // ExecuteNonQuery gives the count of rows matched; zero means no order has that
            // OrderNo and is reported as -1, while a single match gives 1.
            return rows > 0 ? rows : -1;
        }

        string Where()
        {
            // An OrderNo of 0 makes the first test true for every row, so 0 lists all orders and
            // 17 lists only order 17; the status filter and then the buyer filter are appended
            // after it through AdminList.Filter.
            return " WHERE (@OrderNo = 0 OR OrderNo = @OrderNo)" + AdminList.Filter(TransactionStatus)
                + AdminList.Filter(UpdatedBy);
        }

        /// <summary>The orders matching the status and buyer filters (as given) and the order number (0 for any), newest first.</summary>
        public DataSet SelectAllOrderNoData()
        {
            return SqlHelper.ExecuteDataSet("SELECT * FROM CustomerOrder" + Where() + " ORDER BY OrderNo DESC", SqlHelper.Param("@OrderNo", OrderNo));
        }

        /// <summary>The same orders for the spreadsheet, with a running number "sno".</summary>
        public DataSet ExportOrdersIntoExcel()
        {
            // ROW_NUMBER runs over the same descending OrderNo as the outer ORDER BY, so sno 1 is
            // the newest matching order and the numbering follows the rows as listed.
            return SqlHelper.ExecuteDataSet(@"SELECT ROW_NUMBER() OVER (ORDER BY OrderNo DESC) AS sno, OrderNo, OrderDate, CustomerName, CustomerEmailID, CustomerMobileNo,
                CustomerCompanyName, CustomerState, CustomerGSTNo, BestSellingReportTitle, OrderTotalMRP, OrderTotalGST, OrderTotalPayable, PaymentOption, TransactionID,
                InvoiceNo, TransactionStatus FROM CustomerOrder" + Where() + " ORDER BY OrderNo DESC", SqlHelper.Param("@OrderNo", OrderNo));
        }
    }
}
