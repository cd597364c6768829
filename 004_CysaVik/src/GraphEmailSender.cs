/*
 * Sends mail through Microsoft Graph with the Rebex library, behind the IEmailSender interface.
 * ConnectAsync must run first: it ensures the Rebex license, gets an access token from a
 * GraphAuthHelper, then connects and logs in a GraphClient that both send methods share. A shared
 * mailbox can be set for impersonation when connecting. DisconnectAsync and Dispose clear the
 * connected flag and log disconnect errors instead of throwing them.
 */
using Rebex.Mail;
using Rebex.Net;

namespace CysaVik
{
   public class GraphEmailSender : IEmailSender, IDisposable
   {
      private GraphClient? m_graphClient;
      private GraphAuthHelper? m_authHelper;
      private Boolean m_isConnected;
      /// <summary>
      /// Read only inside ConnectAsync, so set it before connecting; changing it later has no
      /// effect until the next connect.
      /// </summary>
      private Boolean m_sendAsSignInAccount;
      private Boolean m_allowInteractiveAuth = true;

      public GraphEmailSender()
      {
      }

      public Boolean IsConnected => m_isConnected && m_graphClient != null;

      public Boolean AllowInteractiveAuth
      {
         get => m_allowInteractiveAuth;
         set => m_allowInteractiveAuth = value;
      }

      public Boolean SendAsSignInAccount
      {
         get => m_sendAsSignInAccount;
         set => m_sendAsSignInAccount = value;
      }

      public async Task ConnectAsync( EmailAccountSettings account , CancellationToken ct = default )
      {
         RebexLicenseHelper.EnsureLicenseSet();

         // The ??= keeps the first helper, so a later ConnectAsync with other account settings
         // reuses the earlier client ID, tenant and user.
         m_authHelper ??= GraphAuthHelper.GetOrCreate( 
            account.ClientId, 
            account.TenantId, 
            account.Username, 
            account.UseWindowsBroker );

         await m_authHelper.InitializeAsync( ct );

         // When AllowInteractiveAuth is false, the helper is asked for a token with no interactive
         // fallback.
         String accessToken = await m_authHelper.GetAccessTokenAsync( ct, allowInteractiveFallback: this.AllowInteractiveAuth );

         m_graphClient = new GraphClient();
         m_graphClient.Connect();
         m_graphClient.Login( accessToken );

         // Wire up shared mailbox impersonation (ignored when SendAsSignInAccount is true)
         if ( !this.SendAsSignInAccount && !String.IsNullOrWhiteSpace( account.SharedMailboxAddress ) )
         {
            m_graphClient.Settings.Impersonation = new GraphImpersonation( account.SharedMailboxAddress.Trim() );
         }

         m_isConnected = true;
      }

      public async Task SendAsync( EmailMessage message, CancellationToken ct = default )
      {
         // SendAsSignInAccount=true uses the sign-in account; false would use the shared mailbox
         // configured at connect time via GraphImpersonation (see also GraphEmailSender.SendRebexMessageAsync)
         MailMessage rebexMessage = RebexMessageConverter.ToRebexMessage( message );
         // Needs a prior ConnectAsync; the client field is null before connecting and after
         // Dispose.
         m_graphClient!.SendMessage( rebexMessage );
      }

      public async Task SendRebexMessageAsync( MailMessage rebexMessage )
      {
         // SendAsSignInAccount=true sends as the sign-in account; false uses GraphImpersonation
         // set at connect time (shared mailbox address wired into Settings.Impersonation)
         m_graphClient!.SendMessage( rebexMessage );
      }

      public async Task DisconnectAsync( CancellationToken ct = default )
      {
         // The flag is cleared first, so IsConnected reads false even if Disconnect throws; such
         // errors are only logged.
         m_isConnected = false;
         if ( m_graphClient != null )
         {
            try
            {
               m_graphClient.Disconnect();
            }
            catch ( Exception ex )
            {
               ErrorLog.Instance.Add( new ErrorLogItem( ex, String.Empty ) );
            }
         }
      }

      public void Dispose()
      {
         m_isConnected = false;
         if ( m_graphClient != null )
         {
            try
            {
               m_graphClient.Disconnect();
            }
            catch ( Exception ex )
            {
               ErrorLog.Instance.Add( new ErrorLogItem( ex, String.Empty ) );
            }
            // Unlike DisconnectAsync, this disposes the client and clears the field, so a later
            // send needs a new ConnectAsync.
            m_graphClient.Dispose();
            m_graphClient = null;
         }
      }
   }
}
