/*
 * Holds a fixed table of eleven display channels keyed by name, each with its unit. It turns a
 * channel name into a format string for showing a value with that unit. The constructor builds
 * every entry, and GetUnitFormat only reads them and falls back to an empty format for unlisted
 * names.
 */
using System.Collections.Generic;

namespace WELNORA.Models
{
    public class ChannelManage
    {
        /// <summary>
        /// Each entry is keyed by its own Name, and Index is left null on every entry the
        /// constructor adds.
        /// </summary>
        public Dictionary<string, ChannelInfo> Channels;

        public ChannelManage()
        {
            Channels = new Dictionary<string, ChannelInfo>();
            ChannelInfo channel1 = new ChannelInfo() { Name = "位置误差", Unit = "个" };
            ChannelInfo channel2 = new ChannelInfo() { Name = "速度给定", Unit = "rpm" };
            ChannelInfo channel3 = new ChannelInfo() { Name = "速度反馈", Unit = "rpm" };
            ChannelInfo channel4 = new ChannelInfo() { Name = "电流A参考", Unit = "mA" };

            ChannelInfo channel5 = new ChannelInfo() { Name = "电流A反馈", Unit = "mA" };

            ChannelInfo channel6 = new ChannelInfo() { Name = "电流B参考", Unit = "mA" };

            ChannelInfo channel7 = new ChannelInfo() { Name = "电流B反馈", Unit = "mA" };

            ChannelInfo channel8 = new ChannelInfo() { Name = "Id参考", Unit = "mA" };
            ChannelInfo channel9 = new ChannelInfo() { Name = "Id反馈", Unit = "mA" };

            ChannelInfo channel10 = new ChannelInfo() { Name = "Iq参考", Unit = "mA" };

            ChannelInfo channel11 = new ChannelInfo() { Name = "Iq反馈", Unit = "mA" };

            Channels.Add(channel1.Name, channel1);
            Channels.Add(channel2.Name, channel2);
            Channels.Add(channel3.Name, channel3);
            Channels.Add(channel4.Name, channel4);
            Channels.Add(channel5.Name, channel5);
            Channels.Add(channel6.Name, channel6);
            Channels.Add(channel7.Name, channel7);
            Channels.Add(channel8.Name, channel8);
            Channels.Add(channel9.Name, channel9);
            Channels.Add(channel10.Name, channel10);
            Channels.Add(channel11.Name, channel11);
        }

        /// <summary>
        /// A listed name such as "速度反馈" returns "{0}rpm". Any other name returns "", which
        /// string.Format turns into an empty string whatever the value. A null key makes
        /// ContainsKey throw ArgumentNullException.
        /// </summary>
        public string GetUnitFormat(string key)
        {
            if(Channels.ContainsKey(key))
            {
                return Channels[key].Format;
            }
            return "";
        }
    }
}
