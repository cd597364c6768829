/*
 * Bundles the services and settings a task run reads, mostly as nullable properties that callers
 * set without checks. Two factory delegates turn an EmailProviderType into a sender or a provider.
 * By default they call EmailProviderFactory, and the sender path passes false; either delegate can
 * be replaced to supply other implementations.
 */
using System;

namespace CysaVik {
    public class TaskExecutionContext {
        private IEmailProvider? _EmailProvider;
        /// <summary>
        /// Starts as an empty string rather than null, unlike the other references here.
        /// </summary>
        private string _EncryptionPassPhrase = string.Empty;
        private EmailAccounts? _EmailAccounts;
        private Options? _Options;
        private EmailInfos? _EmailInfos;
        private TrashTracking? _TrashTracking;
        private FilterTextMatcher.IFilterListProvider? _FilterListProvider;
        public IEmailProvider? EmailProvider {
            get => _EmailProvider;
            set => _EmailProvider = value;
        }

        public EmailAccounts? EmailAccounts {
            get => _EmailAccounts;
            set => _EmailAccounts = value;
        }

        public string EncryptionPassPhrase {
            get => _EncryptionPassPhrase;
            set => _EncryptionPassPhrase = value;
        }

        public Options? Options {
            get => _Options;
            set => _Options = value;
        }

        public EmailInfos? EmailInfos {
            get => _EmailInfos;
            set => _EmailInfos = value;
        }

        public TrashTracking? TrashTracking {
            get => _TrashTracking;
            set => _TrashTracking = value;
        }
        public FilterTextMatcher.IFilterListProvider? FilterListProvider {
            get => _FilterListProvider;
            set => _FilterListProvider = value;
        }
        public Func<EmailProviderType, IEmailSender>? CreateEmailSender {
            get => _CreateEmailSender;
            set => _CreateEmailSender = value;
        }
        public Func<EmailProviderType, IEmailProvider>? CreateEmailProvider {
            get => _CreateEmailProvider;
            set => _CreateEmailProvider = value;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so a new context already has working
        /// factories; setting a property to null removes that factory.
        /// </summary>
        private Func<EmailProviderType, IEmailSender>? _CreateEmailSender = DefaultCreateEmailSender;

        private Func<EmailProviderType, IEmailProvider>? _CreateEmailProvider = type => EmailProviderFactory.CreateProvider(type);

        /// <summary>
        /// Public and static, so code can assign it back to CreateEmailSender to restore the
        /// default sender factory.
        /// </summary>
        public static readonly Func<EmailProviderType, IEmailSender> DefaultCreateEmailSender =
            type => EmailProviderFactory.CreateSender(type, false);
        public TaskExecutionContext() {}
    }
}
