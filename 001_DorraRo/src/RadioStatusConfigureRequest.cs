/*
 * Request holding target and operation pairs for radio status settings, with a separate byte
 * count.
 */
namespace DorraRo
{
    public class RadioStatusConfigureRequest : CommandDataBase
    {
        public class RadioStatusConfigure
        {
            public RadioStatusConfigureTarget target;
            public RadioStatusConfigureOperation operation;
        }
       
        public RadioStatusConfigure[] _configuration;
        public byte _count;
    }
}
