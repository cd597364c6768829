/*
 * Holds the sample mail shown in a preview: sender, recipient, subject, body, attachment name and
 * parent folder names. Their defaults come from PreviewTexts. When serialized with
 * Newtonsoft.Json, the stop-at folder name, the message file extension and the change handler are
 * skipped.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace CysaVik {
	public class PreviewMailData {
		private string _subject;
		private string _messageText;
		private string _attachmentName;
		/// <summary>
		/// The handler is only stored here; nothing in this class raises it.
		/// </summary>
		private EventHandler _onChanged;
		/// <summary>
		/// Initialized so the constructor can set Name and Address without a null check.
		/// </summary>
		private EmailInfo.AdressInfo _sender = new EmailInfo.AdressInfo();
		private EmailInfo.AdressInfo _recipient = new EmailInfo.AdressInfo();
		private List<string> _parentFolderNames = new List<string>();
		private string _parentFolderNameToStopAt = string.Empty;
		private string _messageFileExtension = string.Empty;
		public EmailInfo.AdressInfo Sender {
			get {
				return _sender;
			}
			set {
				_sender = value;
			}
		}
		public EmailInfo.AdressInfo Recipient {
			get {
				return _recipient;
			}
			set {
				_recipient = value;
			}
		}
		public string Subject {
			get {
				return _subject;
			}
			set {
				_subject = value;
			}
		}
		public string MessageText {
			get {
				return _messageText;
			}
			set {
				_messageText = value;
			}
		}
		public string AttachmentName {
			get {
				return _attachmentName;
			}
			set {
				_attachmentName = value;
			}
		}
		public List<string> ParentFolderNames {
			get {
				return _parentFolderNames;
			}
			set {
				_parentFolderNames = value;
			}
		}
		[JsonIgnore]
		public string ParentFolderNameToStopAt {
			get {
				return _parentFolderNameToStopAt;
			}
			set {
				_parentFolderNameToStopAt = value;
			}
		}
		[JsonIgnore]
		public string MessageFileExtension {
			get {
				return _messageFileExtension;
			}
			set {
				_messageFileExtension = value;
			}
		}
		[JsonIgnore]
		public EventHandler OnChanged {
			get {
				return _onChanged;
			}
			set {
				_onChanged = value;
			}
		}
		public PreviewMailData() {
			Sender.Name = PreviewTexts.SenderName();
			Sender.Address = PreviewTexts.SenderAddress();
			Recipient.Name = PreviewTexts.RecipientName();
			Recipient.Address = PreviewTexts.RecipientAddress();
			Subject = PreviewTexts.Subject();
			MessageText = PreviewTexts.MessageText();
			// The default attachment name joins the base name text, a fixed string and the
			// extension text.
			AttachmentName = PreviewTexts.AttachmentName() + dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049792774) + PreviewTexts.AttachmentExtension();
		}
		/// <summary>
		/// Copies values into the existing Sender and Recipient objects rather than replacing them,
		/// so references held elsewhere see the new values. The stop-at folder name, file extension
		/// and OnChanged stay unchanged.
		/// </summary>
		public void AssignValuesFrom(PreviewMailData data) {
			Sender.Name = data.Sender.Name;
			Sender.Address = data.Sender.Address;
			Recipient.Name = data.Recipient.Name;
			Recipient.Address = data.Recipient.Address;
			Subject = data.Subject;
			MessageText = data.MessageText;
			AttachmentName = data.AttachmentName;
			// The folder list is assigned by reference, so both objects then share the same list.
			ParentFolderNames = data.ParentFolderNames;
		}
	}
}
