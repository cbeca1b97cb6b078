using System;

namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    /// <summary>
    /// Wraps one split item created by TransactionPost.AddSplit; setting a property writes straight
    /// to that item, and nothing is kept until the parent record's Update succeeds.
    /// </summary>
    public class TransactionPostSplit
    {
        private readonly FieldsObject _wrappedSplit;

        public TransactionPostSplit(dynamic sageSplit)
        {
            _wrappedSplit = new FieldsObject(sageSplit);
        }

        /// <summary>
        /// Type.
        /// </summary>
        public byte Type
        {
            // As on the header, every getter is a direct cast, so a missing or differently typed
            // field throws rather than yielding a default.
            get => (byte)_wrappedSplit["Type"];
            set => _wrappedSplit["Type"] = value;
        }

        /// <summary>
        /// Account nominal code.
        /// </summary>
        public string NominalCode
        {
            get => (string)_wrappedSplit["NOMINAL_CODE"];
            set => _wrappedSplit["NOMINAL_CODE"] = value;
        }

        /// <summary>
        /// Tax code registered in the system (case sensitive).
        /// If left empty, default will be used.
        /// </summary>
        public string TaxCode
        {
            get => (string)_wrappedSplit["TAX_CODE"];
            set => _wrappedSplit["TAX_CODE"] = value;
        }

        /// <summary>
        /// Transaction date.
        /// </summary>
        public DateTime Date
        {
            get => (DateTime)_wrappedSplit["Date"];
            set => _wrappedSplit["Date"] = value;
        }

        /// <summary>
        /// Posted date 
        /// </summary>
        public DateTime PostedDate
        {
            get => (DateTime)_wrappedSplit["POSTED_DATE"];
            set => _wrappedSplit["POSTED_DATE"] = value;
        }

        /// <summary>
        /// Details.
        /// </summary>      
        public string Details
        {
            get => (string)_wrappedSplit["DETAILS"];
            set => _wrappedSplit["DETAILS"] = value;
        }

        /// <summary>
        /// Invoice reference.
        /// </summary>
        public string InternalRef
        {
            get => (string)_wrappedSplit["INTERNAL_REF"];
            set => _wrappedSplit["INTERNAL_REF"] = value;
        }

        /// <summary>
        /// Net amount
        /// </summary>
        public decimal NetAmount
        {
            get => (decimal)_wrappedSplit["NET_AMOUNT"];
            set => _wrappedSplit["NET_AMOUNT"] = value;
        }

        /// <summary>
        /// Tax amount
        /// </summary>
        public decimal TaxAmount
        {
            get => (decimal)_wrappedSplit["TAX_AMOUNT"];
            set => _wrappedSplit["TAX_AMOUNT"] = value;
        }

        /// <summary>
        /// Net amount (not be used for home currency transaction but compulsory to specify when doing a foreign transaction)
        /// </summary>
        public decimal ForeignNetAmount
        {
            // When the currency is foreign, set this together with the home NetAmount; for a
            // home-currency posting leave it unset.
            get => (decimal)_wrappedSplit["FOREIGN_NET_AMOUNT"];
            set => _wrappedSplit["FOREIGN_NET_AMOUNT"] = value;
        }

        /// <summary>
        /// Tax amount (not be used for home currency transaction but compulsory to specify when doing a foreign transaction)
        /// </summary>
        public decimal ForeignTaxAmount
        {
            get => (decimal)_wrappedSplit["FOREIGN_TAX_AMOUNT"];
            set => _wrappedSplit["FOREIGN_TAX_AMOUNT"] = value;
        }

        /// <summary>
        /// Department number.
        /// </summary>
        public string DeptNumber
        {
            get => (string)_wrappedSplit["DEPT_NUMBER"];
            set => _wrappedSplit["DEPT_NUMBER"] = value;
        }

        /// <summary>
        /// User name
        /// </summary>
        public string Username
        {
            get => (string)_wrappedSplit["USER_NAME"];
            set => _wrappedSplit["USER_NAME"] = value;
        }
    }
}
