/*
 * Transaction post types with explicit, non-consecutive numeric values, so reordering the members
 * does not change those values.
 */
namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public enum TransactionPostType
    {
        SalesInvoice = 1,
        SalesCredit = 2,
        PurchaseInvoice = 6,
        PurchaseCredit = 7,
        JournalDebit = 15,
        JournalCredit = 16
    }
}
