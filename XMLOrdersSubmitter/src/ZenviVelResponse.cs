using System.Runtime.Serialization;

namespace XML_Orders_Submitter
{
    /// <summary>
    /// The ZenviVel service's answer; error is a string for one problem and an array for several.
    /// </summary>
    [DataContract]
    public class ZenviVelResponse
    {
        [DataMember]
        public bool success { get; set; }
        [DataMember]
        public object error { get; set; }
    }
}
