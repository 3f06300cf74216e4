/*
 * Reads and writes device registers listed in a grid, doing the device I/O on a background thread
 * while a modal progress dialog holds the UI thread. On a write, FilterParameter first merges
 * every qualifying row that shares an address into one register value, built from the value cached
 * in the set-value cell's Tag. WriteThread then writes only the merged values that differ from
 * that cache, and UpdateDgvRegisterTag stores the written value back into each contributing row's
 * Tag. On a read, ReadThread reads each row's register and UpdateDgvRegister shows the results and
 * refreshes the Tag cache. The progress and failure fields are assigned on the UI thread before
 * the worker starts, and the result is read after Join.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Models;
using System.Threading;
using WELNORA.Dialogs;
using WELNORA.BLL;

namespace WELNORA.Module
{
    public class RegisterModule_NEW : RegisterModule
    {
        /// <summary>
        /// Recreated for each read or write with that run's step count; the worker calls
        /// UpdateProgress on it once per step.
        /// </summary>
        ProgressDialog1 progress = null;

        // The last failed read or write of the running ReadParameter or WriteParameter, empty when all
        // succeeded; they return it, so the window shows success only when nothing failed.
        private string failure = string.Empty;


        /// <summary>
        /// 多线程写
        /// </summary>
        public override void WriteRegisterByThread()
        {
            // Runs on the calling UI thread, including its 10 ms pause per grid row, so the dialog
            // appears only after every row has been merged.
            Dictionary<string, Data> _data = FilterParameter();

            // One progress step per distinct address, because WriteThread advances the count for
            // every entry, including unchanged ones.
            progress = new ProgressDialog1(_data.Count);

            Thread thread = new Thread(new ParameterizedThreadStart(WriteThread));
            thread.IsBackground = true;
            thread.Start(_data);

            // ShowDialog blocks here until the dialog closes; the worker reports progress to it by
            // reference, so progress must be assigned before the thread starts. The dialog closes as
            // the last register starts, so the worker is waited for until that one is written too.
            progress.ShowDialog();
            thread.Join();

        }

        public override string WriteParameter()
        {
            failure = string.Empty;
            WriteRegisterByThread();
            return failure;
        }

        /// <summary>
        /// 地址相同计算其数据
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Data> FilterParameter()
        {
            Dictionary<string, Data> tempData = new Dictionary<string, Data>();

            string _address = string.Empty;
            string _name = string.Empty;
            int _start = 0;
            int _length = 0;

            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                Thread.Sleep(10);
                if (!dgvRegister.Rows[i].Visible)
                    continue;
                if (dgvRegister.Rows[i].Cells[AddressIndex].Value == null)
                    continue;
                // A row without a Tag has no cached register value to merge into, so it is left
                // out of the write.
                if (dgvRegister.Rows[i].Cells[SetValueIndex].Tag == null)
                    continue;

                object o = dgvRegister.Rows[i].Cells[VisibleIndex].Value;
                if (o.ToString().ToUpper() == "FALSE" && PublicInfo.Alpha == false)
                    continue;

                string _value = dgvRegister.Rows[i].Cells[SetValueIndex].Value.ToString();
                string _cache = dgvRegister.Rows[i].Cells[SetValueIndex].Tag.ToString();
                _address = dgvRegister.Rows[i].Cells[AddressIndex].Value.ToString().TrimEnd();
                _name = dgvRegister.Rows[i].Cells[NameIndex].Value.ToString();
                _start = Convert.ToInt32(dgvRegister.Rows[i].Cells[StartIndex].Value.ToString());
                _length = Convert.ToInt32(dgvRegister.Rows[i].Cells[LengthIndex].Value.ToString());

                int _mask = 0;
                // Builds a mask of _length low bits, for example 0x7 for length 3; length 32 gives
                // all bits set.
                for (int j = 0; j < _length; j++)
                {
                    _mask += 1 << j;
                }
                // Inverts the shifted mask so it clears just this field's bits. Example: _length
                // 3, _start 4 gives mask 0x70 and _mask ~0x70, so bits 4 to 6 are cleared and every
                // other bit is kept.
                _mask = ~(_mask << _start);

                if (tempData.ContainsKey(_address))
                {
                    Data temp = tempData[_address];
                    // A later row at the same address builds on the value already merged, so all
                    // of its fields go out in one write; rows records each contributing row for
                    // the Tag update.
                    temp.value = (temp.value & _mask) + (Convert.ToInt32(_value) << _start);
                    temp.rows.Add(i);
                    tempData[_address] = temp;
                }
                else
                {
                    Data _temp = new Data();
                    _temp.cache = Convert.ToInt32(_cache);
                    _temp.length = _length;
                    _temp.rows.Add(i);
                    // The first row at an address starts from the cached value. Example: cache
                    // 0xFF, start 4, length 3, value 5 gives (0xFF & ~0x70) + 0x50 = 0xDF; a
                    // second row with start 0, length 4 and value 2 then gives (0xDF & ~0xF) + 2 =
                    // 0xD2. The cache and length kept are the first row's.
                    _temp.value = (Convert.ToInt32(_cache) & _mask) + (Convert.ToInt32(_value) << _start);
                    tempData.Add(_address, _temp);
                }
                DisplayCellColor(i);
            }

            return tempData;
        }

        private void WriteThread(object obj)
        {
            try
            {
                Dictionary<string, Data> _data = obj as Dictionary<string, Data>;

                Dictionary<string, Data> updateTag = new Dictionary<string, Data>();

                if (_data == null) return;

                int index = 0;
                foreach (var item in _data)
                {
                    index++;
                    // Progress advances before the unchanged check, so skipped entries still count
                    // toward the total.
                    progress.UpdateProgress(index);

                    // If the merged value equals the cached one, nothing is written or reported,
                    // and the Tag is not updated.
                    if (item.Value.cache == item.Value.value)
                        continue;

                    // The address text is read as hexadecimal, for example "1A" becomes 26.
                    ushort address = (ushort)Convert.ToInt32(item.Key, 16);

                    int _state = -1;

                    string _info = string.Empty;

                    if (item.Value.length != 32)
                    {
                        ushort _value = (ushort)item.Value.value;

                        _state = Mediator.Write(address, _value);

                        _info = "Write Address: " + item.Key + " Value：" + _value;

                    }
                    else
                    {
                        ushort[] _value = new ushort[2];
                        _value[0] = (ushort)item.Value.value;
                        // A 32-bit field goes out as two words with the low word first, for
                        // example 0x12345678 as {0x5678, 0x1234}.
                        _value[1] = (ushort)(item.Value.value >> 16);

                        _state = Mediator.Write(address, _value, 2);

                        _info = "Write Address: " + item.Key + " Value：" + item.Value.value;
                    }

                    if (_state == 0)
                    {
                        _info += GetLanguageText("StateSuccess");
                        // Only successfully written entries get their Tags refreshed; each failure
                        // overwrites failure, so only the last one is returned.
                        updateTag.Add(item.Key, item.Value);
                    }
                    else
                    {
                        _info += GetLanguageText("StateFailure");
                        failure = _info;
                    }

                    CallbackMessage(_info);

                    Thread.Sleep(10);
                }

                // Tags are refreshed once, after the whole loop, so if an exception occurs partway
                // through, no Tags change, not even those of registers already written.
                UpdateDgvRegisterTag(updateTag);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // The exception message becomes the returned failure text; the message box is
                // shown from the worker thread.
                failure = ex.Message;
                MessageBox.Show("下载数据异常，请重新下载！");
            }
        }

        /// <summary>
        /// 刷新DataGridView
        /// </summary>
        /// <param name="updateTag"></param>
        private void UpdateDgvRegisterTag(Dictionary<string, Data> updateTag)
        {
            // Writing the merged value into every contributing row's Tag makes the next
            // FilterParameter compare against and merge onto what the device now holds.
            Action action = () =>
            {
                foreach (Data val in updateTag.Values)
                {
                    for (int j = 0; j < val.rows.Count; j++)
                    {
                        int row = val.rows[j];
                        dgvRegister.Rows[row].Cells[SetValueIndex].Tag = val.value;
                    }
                }
            };
            // The worker thread calls this method, so the action is queued to the UI thread, where
            // it runs the next time messages are processed; this can be after WriteParameter has
            // returned.
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }





        /// <summary>
        /// 启用线程下载寄存器缓存
        /// </summary>
        public override void ReadRegisterByThread()
        {
            // One progress step per grid row, because ReadThread updates progress for every row,
            // including skipped ones.
            progress = new ProgressDialog1(dgvRegister.Rows.Count);
            Thread thread = new Thread(new ThreadStart(ReadThread));
            thread.IsBackground = true;
            thread.Start();
            progress.ShowDialog();
            thread.Join();
        }

        public override string ReadParameter()
        {
            failure = string.Empty;
            ReadRegisterByThread();
            return failure;
        }

        private void ReadThread()
        {
            Dictionary<int, ReadData> dict = new Dictionary<int, ReadData>();

            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                Thread.Sleep(10);

                progress.UpdateProgress(i + 1);

                Console.WriteLine(string.Format("Thread.CurrentThread.ManagedThreadId:{0}", Thread.CurrentThread.ManagedThreadId));

                if (!dgvRegister.Rows[i].Visible)
                    continue;
                if (dgvRegister.Rows[i].Cells[AddressIndex].Value == null)
                    continue;

                object o = dgvRegister.Rows[i].Cells[VisibleIndex].Value;
                if (o.ToString().ToUpper() == "FALSE" && PublicInfo.Alpha == false)
                    continue;

                string _address = dgvRegister.Rows[i].Cells[AddressIndex].Value.ToString().TrimEnd();
                string _name = dgvRegister.Rows[i].Cells[NameIndex].Value.ToString();
                string _quotient = dgvRegister.Rows[i].Cells[RateIndex].Value.ToString();
                int _start = Convert.ToInt32(dgvRegister.Rows[i].Cells[StartIndex].Value.ToString());
                int _length = Convert.ToInt32(dgvRegister.Rows[i].Cells[LengthIndex].Value.ToString());

                // The field-width mask is stored unshifted, alongside StartBit, in the row's
                // ReadData.
                int _mask = 0;
                for (int j = 0; j < _length; j++)
                    _mask += 1 << j;

                ushort addr = (ushort)Convert.ToInt32(_address, 16);
                int _reval = 0;
                int _state = -1;

                if (_length != 32)
                {
                    ushort _val = 0;
                    // Without a Mediator, _state stays -1 and the row is reported as failed with a
                    // value of 0.
                    if (Mediator != null)
                        _state = Mediator.Read(addr, ref _val);
                    _reval = _val;
                }
                else
                {
                    ushort[] _val = new ushort[2];
                    if (Mediator != null)
                        _state = Mediator.Read(addr, ref _val, 2);
                    // The words combine with the low word first, for example {0x5678, 0x1234}
                    // becomes 0x12345678; a high word of 0x8000 or more yields a negative int.
                    _reval = _val[0] + _val[1] * 65536;
                }

                ReadData rData = new ReadData();
                rData.RowIndex = i;
                rData.Value = _reval;
                rData.StartBit = _start;
                rData.MyAnd = _mask;
                rData.Result = _state;
                rData.Address = _address;
                if (_state != 0)
                    failure = "Read Address:" + _address + GetLanguageText("StateFailure");
                dict.Add(i, rData);

                Thread.Sleep(10);
            }

            // The grid is updated once, after every row has been read.
            UpdateDgvRegister(dict);
        }

        /// <summary>
        /// 刷新寄存器DataGridView显示
        /// </summary>
        private void UpdateDgvRegister(Dictionary<int, ReadData> dict)
        {
            Action action = () =>
            {
                foreach (var item in dict.Values)
                {
                    string _info;

                    _info = "Read Address:" + item.Address + " Result：" + item.Value;

                    if (item.Result == 0)
                    {
                        _info += GetLanguageText("StateSuccess");
                        dgvRegister.Rows[item.RowIndex].Cells[CurValueIndex].Value = item.RealVal.ToString();
                        dgvRegister.Rows[item.RowIndex].Cells[SetValueIndex].Value = item.RealVal.ToString();
                        // The Tag keeps the raw whole-register value, which FilterParameter later
                        // merges field changes onto, while the two value cells show the row's
                        // field value.
                        dgvRegister.Rows[item.RowIndex].Cells[SetValueIndex].Tag = item.Value;

                    }
                    else
                    {
                        _info += GetLanguageText("StateFailure");
                        // On failure, the set-value cell and its Tag keep their previous contents,
                        // so a later write still merges onto the old cache.
                        dgvRegister.Rows[item.RowIndex].Cells[CurValueIndex].Value = "Read failed";
                    }


                    // A message is reported for every row that was read, whether it succeeded or
                    // failed.
                    CallbackMessage(_info);

                    DisplayCellColor(item.RowIndex);
                }
            };
            if (this.InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

       

    }
}
