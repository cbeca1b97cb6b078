/*
 * Wraps a dynamic Sage transaction-post object. Typed properties read and write named header
 * fields through a FieldsObject, and AddSplit appends line items. CheckCanBePosted and Update call
 * the object's own validation and save. Callers fill the header and splits and then call Update,
 * with CheckCanBePosted available beforehand to surface problems. Both calls replace a failure
 * with the engine's LastError text whenever that text is not empty.
 */
using System;

namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public class TransactionPost
    {
        /// <summary>
        /// The raw record: its Items collection holds the splits, and its Header holds the fields
        /// wrapped below.
        /// </summary>
        private readonly dynamic _sageRecord;
        private readonly dynamic _header;
        private readonly FieldsObject _wrappedHeader; 
        private readonly ISageEngine _wrappedEngine;

        public TransactionPost(dynamic sageRecord,
            ISageEngine wrappedEngine)
        {
            _sageRecord = sageRecord;
            _wrappedEngine = wrappedEngine;

            // The header is fetched once here, and every header property reads and writes through
            // this one wrapper.
            _header = _sageRecord.Header;

            _wrappedHeader = new FieldsObject(_header);
        }

        public TransactionPostSplit AddSplit()
        {
            // Items.Add creates the split on the record itself, and the returned wrapper edits it
            // in place; NoOfSplit is not changed here.
            var sageSplit = _sageRecord.Items.Add();
            
            return new TransactionPostSplit(sageSplit);
        }

        public void CheckCanBePosted()
        {
            try
            {
                // A false result and any exception from this call both end up in the catch below.
                var isPostable = _sageRecord.IsPostable();

                if (!isPostable)
                {
                    throw new Exception("Invalid transaction post"); 
                }
            }
            catch (Exception)
            {
                // The engine's error text takes priority. When it is empty, the caught exception
                // is rethrown with its stack kept; this includes the "Invalid transaction post"
                // one raised above.
                var error = _wrappedEngine.LastError.ToString();
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error); 
                }
                throw;
            }
        }

        public void Update()
        {

            try
            {
                // Same pattern as CheckCanBePosted: a false return becomes an exception so the
                // catch can swap in the engine's LastError message.
                var updated = _sageRecord.Update();

                if (!updated)
                {
                    throw new Exception("Transaction post failed."); 
                }
            }
            catch (Exception)
            {
                var error = _wrappedEngine.LastError.ToString();
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }
                throw;
            }
        }

        // transaction posting
        // from Sage documentation

        /// <summary>
        /// mpuFieldDefType.
        /// -- set to 1 (mpHeadTransaction)
        /// </summary>
        public byte Type
        {
            // Field names are passed as strings exactly as written in each property; casing
            // differs between them, e.g. "Type" and "Date" against upper-case names such as
            // "BANK_CODE".
            get => (byte)_wrappedHeader["Type"];
            set => _wrappedHeader["Type"] = value;
        }

        /// <summary>
        /// Account reference
        /// </summary>
        public string AccountRef
        {
            get => (string)_wrappedHeader["Account_Ref"];
            set => _wrappedHeader["Account_Ref"] = value;

        }

        /// <summary>
        /// Bank code.
        /// -- bank account 
        /// -- compulsory 
        /// </summary>
        public string BankCode
        {
            get => (string)_wrappedHeader["BANK_CODE"];
            set => _wrappedHeader["BANK_CODE"] = value;
        }

        /// <summary>
        /// Transaction date.
        /// </summary>
        public DateTime Date
        {
            get => (DateTime)_wrappedHeader["Date"];
            set => _wrappedHeader["Date"] = value;
        }

        /// <summary>
        /// Posted date.
        /// -- optional
        /// </summary>
        public DateTime PostedDate
        {
            get => (DateTime)_wrappedHeader["POSTED_DATE"];
            set => _wrappedHeader["POSTED_DATE"] = value;
        }

        /// <summary>
        /// Details
        /// -- optional
        /// </summary>
        public string Details
        {
            get => (string)_wrappedHeader["DETAILS"];
            set => _wrappedHeader["DETAILS"] = value;
        }

        /// <summary>
        /// Invoice reference 
        /// -- optional although it is advisable to use reference if one is available
        /// </summary>
        public string InvRef
        {
            get => (string)_wrappedHeader["INV_REF"];
            set => _wrappedHeader["INV_REF"] = value;
        }

        /// <summary>
        /// Net amount (Withdrawal amount) 
        /// </summary>
        public decimal NetAmount
        {
            get => (decimal)_wrappedHeader["NET_AMOUNT"];
            set => _wrappedHeader["NET_AMOUNT"] = value;
        }

        /// <summary>
        /// Exchange rate.
        /// -- optional
        /// </summary>
        public decimal ForeignRate
        {
            get => (decimal)_wrappedHeader["FOREIGN_RATE"];
            set => _wrappedHeader["FOREIGN_RATE"] = value;
        }

        /// <summary>
        /// Currency number https://help-accounts.sageone.com/desktoph50v24/Content/Currency%20codes%20(ISO%204217).htm
        /// -- in case of multi-currency / foreign transaction
        /// </summary>
        public short Currency
        {
            // Holds the Sage currency number rather than a code, such as the value
            // SageCurrencyHelper.ConvertToSageCurrency returns.
            get => (short)_wrappedHeader["CURRENCY"];
            set => _wrappedHeader["CURRENCY"] = value;
        }

        /// <summary>
        /// Tax amount.
        /// </summary>
        public decimal TaxAmount
        {
            get => (decimal)_wrappedHeader["TAX_AMOUNT"];
            set => _wrappedHeader["TAX_AMOUNT"] = value;
        }

        /// <summary>
        /// Number of splits.
        /// </summary>
        public int NoOfSplit
        {
            // AddSplit does not change this, so any count wanted here has to be set by the caller.
            get => (int)_wrappedHeader["NO_OF_SPLIT"];
            set => _wrappedHeader["NO_OF_SPLIT"] = value;
        }

        /// <summary>
        /// User name
        /// </summary>
        public string Username
        {
            get => (string)_wrappedHeader["USER_NAME"];
            set => _wrappedHeader["USER_NAME"] = value;
        }
    }
}
