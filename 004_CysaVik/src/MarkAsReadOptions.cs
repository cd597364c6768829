/*
 * Holds the caller's choices for marking mail as read. The options are whether to do it at all and
 * how read receipts are handled on the Redemption path.
 */
namespace CysaVik {
    public class MarkAsReadOptions {
        private ReceiptOptions receiptOption;
        /// <summary>
        /// Defaults to false, so MarkAsReadManager does nothing until this is set.
        /// </summary>
        private bool markAsRead;

        public MarkAsReadOptions() {
            return;
        }

        public ReceiptOptions ReceiptOption {
            get {
                return this.receiptOption;
            }
            set {
                this.receiptOption = value;
            }
        }

        public bool MarkAsRead {
            get {
                return this.markAsRead;
            }
            set {
                this.markAsRead = value;
            }
        }

        /// <summary>
        /// Only SuppressReceipt changes the MarkRead call; the other two behave the same there.
        /// </summary>
        public enum ReceiptOptions {
            UseOutlookSettings,
            SendReceipt,
            SuppressReceipt
        }
    }
}
