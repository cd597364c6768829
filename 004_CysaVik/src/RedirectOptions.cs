/*
 * Redirect settings: an on/off switch and a comma-separated address list, empty by default.
 */
namespace CysaVik
{
    public class RedirectOptions
    {
        private bool redirectEmail;
        public bool RedirectEmail {get =>this.redirectEmail; set =>this.redirectEmail = value;}

        private string redirectEmailTo = string.Empty;
        public string RedirectEmailTo {get =>this.redirectEmailTo; set =>this.redirectEmailTo = value;}
    }
}
