/*
 * Pairs each channel name with its partner channel so callers can ask whether two channel
 * selections belong together. The constructor fills a fixed lookup once, and adds every pairing in
 * both directions. CheckBinding only reads that lookup.
 */
using System.Collections.Generic;

namespace WELNORA.Models
{
    public class ChannelBinding
    {
        /// <summary>
        /// Symmetric map: key A gives B and key B gives A, so CheckBinding gives the same answer
        /// with its two arguments swapped.
        /// </summary>
        private Dictionary<string, string> Bindings;

        public ChannelBinding()
        {
            Bindings = new Dictionary<string, string>();
            Bindings.Add("速度给定", "速度反馈");
            Bindings.Add("速度反馈", "速度给定");
            Bindings.Add("电流A给定", "电流A反馈");
            Bindings.Add("电流A反馈", "电流A给定");
            Bindings.Add("电流B给定", "电流B反馈");
            Bindings.Add("电流B反馈", "电流B给定");
            Bindings.Add("Id给定", "Id反馈");
            Bindings.Add("Id反馈", "Id给定");
            Bindings.Add("Iq给定", "Iq反馈");
            Bindings.Add("Iq反馈", "Iq给定");
            Bindings.Add("位置反馈", "位置给定");
            Bindings.Add("位置给定", "位置反馈");

            // Numeric keys pair 1 with 2, 3 with 4 and so on up to 9 with 10, so ("3","4") is true
            // and ("3","5") is false. Dictionary.Add throws on a repeated key, so a new pair needs
            // unused names.
            Bindings.Add("1", "2");
            Bindings.Add("2", "1");

            Bindings.Add("3", "4");
            Bindings.Add("4", "3");

            Bindings.Add("5", "6");
            Bindings.Add("6", "5");

            Bindings.Add("7", "8");
            Bindings.Add("8", "7");

            Bindings.Add("9", "10");
            Bindings.Add("10", "9");
        }

        /// <summary>
        /// True only when key is a known channel and content is its partner; unknown keys and a
        /// key paired with itself give false.
        /// </summary>
        public bool CheckBinding(string key,string content)
        {
            if(Bindings.ContainsKey(key))
            {
                return Bindings[key] == content;
            }
            return false;
        }
    }
}
