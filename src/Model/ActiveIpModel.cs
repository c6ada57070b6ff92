/*
 * Pairs an IP address string with a flag telling whether that address is active.
 */
namespace ProveConnect.Model
{
    public class ActiveIpModel
    {
        public ActiveIpModel( string ip, bool isActive )
        {
            Ip       = ip;
            IsActive = isActive;
        }


        public string Ip       { get; set; }
        public bool   IsActive { get; set; }
    }
}
