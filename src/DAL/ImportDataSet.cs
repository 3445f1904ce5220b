/*
 * A typed DataSet written by hand, with two table types. Each table is paired with a DataRow
 * subclass whose properties read and write its columns by name. A table's constructor defines its
 * columns, and the NewRowFromBuilder and GetRowType overrides make NewRow produce the typed row,
 * which is what lets the New...Row methods cast. Rows are created through their owning table and
 * attached with the matching Add...Row method. ImportDataSet itself holds no tables until a caller
 * adds them.
 */
using System;
using System.Data;

namespace TransferData.DAL
{
    /// <summary>
    /// 数据转移用的强类型数据集
    /// </summary>
    public class ImportDataSet : DataSet
    {
        /// <summary>
        /// 账单关系表（importtable.txt 的每一行）
        /// </summary>
        public class ImportTableDataTable : TypedTableBase<ImportTableRow>
        {
            /// <summary>
            /// These column names must match the indexer strings in ImportTableRow exactly. A
            /// mismatch is not caught here and only throws when the property is read or written.
            /// </summary>
            public ImportTableDataTable()
            {
                TableName = "ImportTable";
                Columns.Add("TableName", typeof(string));
                Columns.Add("TableType", typeof(string));
                Columns.Add("ColumnName", typeof(string));
                Columns.Add("ForeignTable", typeof(string));
                Columns.Add("ColumnType", typeof(string));
            }

            public ImportTableRow NewImportTableRow()
            {
                // The cast holds only because NewRowFromBuilder returns an ImportTableRow. The new
                // row already has the table's schema but stays detached until AddImportTableRow.
                return (ImportTableRow)NewRow();
            }

            public void AddImportTableRow(ImportTableRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// DataTable.NewRow calls this to build each row. Without this override rows would be
            /// plain DataRow objects and the casts in the New...Row methods would throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ImportTableRow(builder);
            }

            /// <summary>
            /// Tells the base table which row type it holds, matching what NewRowFromBuilder
            /// creates.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ImportTableRow);
            }
        }

        public class ImportTableRow : DataRow
        {
            internal ImportTableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string TableName
            {
                // The columns have no default value, so a new row holds DBNull until it is set.
                // Reading an unset column then throws InvalidCastException from this cast, and the
                // same applies to every property below.
                get { return (string)this["TableName"]; }
                set { this["TableName"] = value; }
            }

            public string TableType
            {
                get { return (string)this["TableType"]; }
                set { this["TableType"] = value; }
            }

            public string ColumnName
            {
                get { return (string)this["ColumnName"]; }
                set { this["ColumnName"] = value; }
            }

            public string ForeignTable
            {
                get { return (string)this["ForeignTable"]; }
                set { this["ForeignTable"] = value; }
            }

            public string ColumnType
            {
                get { return (string)this["ColumnType"]; }
                set { this["ColumnType"] = value; }
            }
        }

        /// <summary>
        /// 账单列表（手动转移的表格与待转移账单）
        /// </summary>
        public class BillsDataTableDataTable : TypedTableBase<BillsDataTableRow>
        {
            public BillsDataTableDataTable()
            {
                TableName = "BillsDataTable";
                Columns.Add("Id", typeof(string));
                Columns.Add("No", typeof(string));
                // PayAmount is stored as text, so sorting or comparing it is textual ("100" sorts
                // before "20"). Parse it before doing arithmetic with it.
                Columns.Add("PayAmount", typeof(string));
                Columns.Add("PayDatetime", typeof(DateTime));
            }

            public BillsDataTableRow NewBillsDataTableRow()
            {
                return (BillsDataTableRow)NewRow();
            }

            public void AddBillsDataTableRow(BillsDataTableRow row)
            {
                Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BillsDataTableRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(BillsDataTableRow);
            }
        }

        public class BillsDataTableRow : DataRow
        {
            internal BillsDataTableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Id
            {
                get { return (string)this["Id"]; }
                set { this["Id"] = value; }
            }

            public string No
            {
                get { return (string)this["No"]; }
                set { this["No"] = value; }
            }

            public string PayAmount
            {
                get { return (string)this["PayAmount"]; }
                set { this["PayAmount"] = value; }
            }

            public DateTime PayDatetime
            {
                // An unset PayDatetime is DBNull, and unboxing it as DateTime throws.
                get { return (DateTime)this["PayDatetime"]; }
                set { this["PayDatetime"] = value; }
            }
        }
    }
}

namespace TransferData.DAL.ImportDataSetTableAdapters
{
}
