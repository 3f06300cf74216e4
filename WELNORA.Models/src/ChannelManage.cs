using System.Collections.Generic;

namespace WELNORA.Models
{
    public class ChannelManage
    {
        public Dictionary<string, ChannelInfo> Channels;

        /// <summary>
        /// Channels are keyed by Name, so names must be unique or Add throws at construction.
        /// </summary>
        public ChannelManage()
        {
            Channels = new Dictionary<string, ChannelInfo>();
            ChannelInfo key1 = new ChannelInfo() { Name = "位置误差", Unit = "个" };
            ChannelInfo key2 = new ChannelInfo() { Name = "速度给定", Unit = "rpm" };
            ChannelInfo key3 = new ChannelInfo() { Name = "速度反馈", Unit = "rpm" };
            // Names here use 参考 where ChannelBinding uses 给定, so the current reference channels
            // are not found by the binding check.
            ChannelInfo key4 = new ChannelInfo() { Name = "电流A参考", Unit = "mA" };

            ChannelInfo key5 = new ChannelInfo() { Name = "电流A反馈", Unit = "mA" };

            ChannelInfo key6 = new ChannelInfo() { Name = "电流B参考", Unit = "mA" };

            ChannelInfo key7 = new ChannelInfo() { Name = "电流B反馈", Unit = "mA" };

            ChannelInfo key8 = new ChannelInfo() { Name = "Id参考", Unit = "mA" };
            ChannelInfo key9 = new ChannelInfo() { Name = "Id反馈", Unit = "mA" };

            ChannelInfo key10 = new ChannelInfo() { Name = "Iq参考", Unit = "mA" };

            ChannelInfo key11 = new ChannelInfo() { Name = "Iq反馈", Unit = "mA" };

            Channels.Add(key1.Name, key1);
            Channels.Add(key2.Name, key2);
            Channels.Add(key3.Name, key3);
            Channels.Add(key4.Name, key4);
            Channels.Add(key5.Name, key5);
            Channels.Add(key6.Name, key6);
            Channels.Add(key7.Name, key7);
            Channels.Add(key8.Name, key8);
            Channels.Add(key9.Name, key9);
            Channels.Add(key10.Name, key10);
            Channels.Add(key11.Name, key11);
        }

        /// <summary>
        /// Returns an empty string for an unknown channel, which formats no value at all.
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
