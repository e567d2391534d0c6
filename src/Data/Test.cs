/*
 * Unity component that draws a load button and handles the click. On a click it shows the
 * open-file dialog, copies the chosen file into Resources, and stops any running scan. It then
 * empties the Info lists and parses the file's tab-separated rows into the parallel step,
 * instruction, element and preset lists. Finally it builds the table display, starts a new
 * Simulation, and colours the rows whose element is already on.
 */
using Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using UnityEngine.UI;
using System.Runtime.InteropServices;

namespace Data
{
   
    public class Test : MonoBehaviour
    {
        public static List<string> ArrayData = new List<string>();//读取到的文件
        public static List<string> columnForRow = new List<string>();//将每一行的数据分裂，分裂出一串的数据，正交

        public Test()
        {
        }

        public void Awake()
        {
            

            GameObject EmptyObject = GameObject.Find("EmptyObject");
        }

        private void OnGUI()
        {
            try
            {
                if (GUI.Button(new Rect(20, 0, 100, 35), "读取文件"))
                {
                    string fileWay;
                    OpenFileName ofn = new OpenFileName();
                    // The dialog reads structSize to know the layout it was given, so it must be
                    // the marshalled size.
                    ofn.structSize = Marshal.SizeOf(ofn);
                    ofn.filter = "All Files\0*.*\0\0";
                    // A 256-character buffer with maxFile set to its length; on success the dialog
                    // writes the chosen path into file.
                    ofn.file = new string(new char[256]);
                    ofn.maxFile = ofn.file.Length;
                    ofn.fileTitle = new string(new char[64]);
                    ofn.maxFileTitle = ofn.fileTitle.Length;
                    ofn.initialDir = Application.dataPath;//默认路径
                    ofn.title = "Open Project";
                    ofn.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000008;//OFN_EXPLORER|OFN_FILEMUSTEXIST|OFN_PATHMUSTEXIST|OFN_NOCHANGEDIR
                    if (DllTest.GetOpenFileName(ofn))
                    {
                        // The coroutine runs up to its yield at once, so the copy exists before
                        // parsing starts.
                        StartCoroutine(WaitLoad(ofn.file));
                       
                        fileWay = Path.GetFullPath(ofn.file);
                        string line = string.Empty;

                        // A new load replaces the program: the running scan ends first, then every
                        // list that a load fills starts empty.
                        Simulation.isRun = false;
                        // Join waits out the pass in progress; before the first load, thread is
                        // null and this does nothing.
                        Simulation.thread?.Join();
                        ArrayData.Clear();
                        Info.stepnum.Clear();
                        Info.instructions.Clear();
                        Info.Elements.Clear();
                        Info.Presets.Clear();
                        Info.LDtype.Clear();
                        Info.difference.Clear();

                        using (StreamReader sr = new StreamReader(fileWay))
                        {
                            // Used rows start at the file's third line: this first line is never
                            // stored, and the second is removed below.
                            line = sr.ReadLine();

                            while (line != null)
                            {
                                #region 读取每一行的数据
                                line = sr.ReadLine();//循环读取每一行的数据
                                ArrayData.Add(line);

                                #endregion
                              
                            }
                            #region 分离数据
                            // The last ReadLine returns null, and the loop stores it too, so it is
                            // removed here.
                            ArrayData.RemoveAt(ArrayData.Count - 1);
                            ArrayData.RemoveAt(0);
                           
                            for (int i=0; i < ArrayData.Count; i++)
                            {
                                // A "-1" slot for each row keeps Presets aligned with the other
                                // lists.
                                Info.Presets.Add("-1");
                                #region 分离指令、X元素
                                // Column 0 holds the step number, 2 the instruction and 3 the
                                // operand, each with its quotes trimmed.
                                string[] myEvent = ArrayData[i].Split('\t');
                                string stepNum = myEvent[0].Trim("\"".ToCharArray());
                                Info.stepnum.Add(stepNum);
                                string instr = myEvent[2].Trim("\"".ToCharArray());
                                Info.instructions.Add(instr);

                                string instructionName = myEvent[3].Trim("\"".ToCharArray());//将结果每一个值分离出来


                                // The last row has no following row, so it cannot take a preset.
                                if (i < ArrayData.Count - 1)
                                {

                                    string[] value = ArrayData[i + 1].Split('\t');
                                    //如果沟通当前的指令是TC，便取下一行的值来作为他的Ks
                                    if (myEvent[2].Length > 4 && (myEvent[2].Substring(1, 3)) == "OUT")
                                    {

                                        if (myEvent[3].Substring(1, 1) == "T" || myEvent[3].Substring(1, 1) == "C")
                                        {
                                            if (value[3].Substring(1, 1) == "K")
                                            {
                                                // The raw columns keep their quotes: a next-row
                                                // operand of "K50" gives K at index 1 and 50 from
                                                // index 2, which OutT scales to 5000 ms.
                                                Info.Presets[i] = value[3].Substring(2, value[3].Length - 3);

                                            }
                                        }
                                    }

                                }
                                // An empty operand leaves name and type null; Step runs such a line
                                // (ANB, ORB, INV) on the rung result alone.
                                LadderElement words = (LadderElement)instructionName;//将每一行中X元素进行类型的转换
                                
                                Info.Elements.Add(words);
                                #endregion
                            }
                            #endregion

                          
                            TableCreate CreateTable = GameObject.Find("EmptyObject").GetComponent<TableCreate>();
                            CreateTable.DisPlay();


                            Simulation simulation = new Simulation();
                            // Started only after every list is filled, since Start sizes its
                            // arrays from Info.Elements.Count.
                            simulation.Start();





                            for (int k = 0; k < Info.Elements.Count; k++)
                            {
                                
                                if (Info.Elements[k].name != null && Info.Elements[k].value == true)
                                {
                                    TableCreate.ChangeColor(k);
                                    Debug.Log("执行了显示");
                                }
                            }


                            Debug.Log("执行table");
                        }

                    }
                }

            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

           

        }

        /// <summary>
        /// Overwrites Resources/a.txt under the data path with the chosen file.
        /// </summary>
        IEnumerator WaitLoad(string fileName)
        {
            FileInfo fi = new FileInfo(fileName); //传入文件的二进制的地址             
            fi.CopyTo(Application.dataPath + "/Resources/a.txt", true); //进行覆盖新建 
            yield return fi;
        }

        /// <summary>
        /// Copies Resources/a.txt out to the given path, overwriting any file there.
        /// </summary>
        IEnumerator WaitSave(string fileName)
        {
            FileInfo fi = new FileInfo(Application.dataPath + "/Resources/a.txt");
            fi.CopyTo(fileName, true);
            yield return fi;
        }

    }
}
