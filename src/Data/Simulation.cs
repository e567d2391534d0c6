/*
 * Runs the loaded program as a repeated PLC scan on a background thread. Start sizes oldChild from
 * the loaded element count and launches SimulationRun. SimulationRun computes block data once
 * through ReGetFamilyEnd, then steps each instruction up to the first END, pass after pass, while
 * isRun stays true. Analysis.Step keeps the rung result in the static child and flips contact
 * states on the shared elements. An LD that opens a block saves the earlier result in oldChild,
 * and the ANB or ORB that closes the block combines that saved value with child.
 */
using System;
using System.Threading;
using UnityEngine;

namespace Data
{
    public class Simulation
    {
        /// <summary>
        /// Checked only between passes, so clearing it lets the current pass run to its end before
        /// the thread exits.
        /// </summary>
        public static bool isRun = false; 
        /// <summary>
        /// Incremented after each step, even one that threw; the edge logic treats zero as the very
        /// first step and records state without firing.
        /// </summary>
        public static int times = 0;
           
        /// <summary>
        /// Sized again by Start from the loaded Info.Elements, so the length equals the instruction
        /// count and any index i is in range, even when the class was first touched before a load.
        /// </summary>
        public static bool[] oldChild = new bool[Info.Elements.Count];
        public static bool[] oldMother = new bool[Info.Elements.Count];
        /// <summary>
        /// The thread of the running scan, so that a new load can wait for it to end.
        /// </summary>
        public static Thread thread;
        int sensor = 1;
        public Simulation()
        {
        }
        /// <summary>
        /// Call only after the Info lists are filled, because the arrays take their length from
        /// Info.Elements.Count and the thread reads the lists at once; as a background thread it
        /// does not hold the process open.
        /// </summary>
        public void Start()
        {
            isRun =true;
            oldChild = new bool[Info.Elements.Count];
            oldMother = new bool[Info.Elements.Count];
            thread = new Thread(SimulationRun);
            thread.IsBackground =true;
            thread.Start();
        }

       public void SimulationRun()
        {
            Analysis analysis = new Analysis();
            // Appends to Info.difference and Info.LDtype, so those lists must be empty when a scan
            // thread starts.
            analysis.ReGetFamilyEnd();//执行一次
            while (isRun==true)
            {
                // Rows after the first END are never stepped; with no END, a pass covers the whole
                // list.
                for (int i=0;i< Info.instructions.Count; i++)
                {
                    try
                    {
                        if (Info.instructions[i].Equals("END"))
                        {
                            break;
                        }
                        analysis.Step( i);
                    }
                    catch(Exception e)
                    {
                        Debug.Log(e);
                    } 
                    times++;
                }
            }


        }


      
        /// <summary>
        /// Its state lives in static fields, so every instance shares the same rung result.
        /// </summary>
        public class Analysis
        {
            /// <summary>
            /// Running power flow of the current rung; LD rows replace it, AN and OR rows combine
            /// with it, and it carries into the next step and pass.
            /// </summary>
            public static  bool child =false;
            public static bool mother = false;//声明mother，能在全局中使用，上一次的逻辑读取值
          
            public Analysis()
            {
            }
            public void Step(int i)
            {
                bool isON = true;
                
                //执行指令读取的过程
                LadderElement x = Info.Elements[i];//获取对应的x的值
                // Set before any Getout call, because Getout reads the last character: P gives
                // rising-edge, F falling-edge, anything else the plain contact value.
                Info.str  = Info.instructions[i];//得到对象的指令

                try
                {
                  
                    if (Info.str.Length >= 2)
                    {
                        
                        // Normally open load, plain or edge form, fed from the power rail;
                        // ReJudgeLD runs first so that the rung result so far is saved before
                        // child is overwritten.
                        if (Info.str.Substring(0, 2).Equals("LD")&& Info.str.Substring(Info.str.Length-1) !="I")
                        {
                            bool isIF = true;
                            ReJudgeLD(i);//判断该LD所在的情况
                            x.input = isIF;//赋值的每一个x的值
                            child = x.Getout();//判断此时的电流是否经过了该元素，返回的是X对应的值
                            
                        }

                        if (Info.str.Equals( "LDI"))
                        {
                            bool isIF = true;
                            ReJudgeLD(i);//判断该LD所在的情况
                            x.input = isIF;//赋值的每一个x的值
                            child = x.GetoutI();//判断此时的电流是否经过了该元素，返回的是X对应的值
                            return;
                        }
                        //执行的是and操作
                        if (Info.str.Substring(0, 2).Equals("AN")&& Info.str.Equals("ANB") == false &&Info.str.Substring(Info.str.Length - 1) != "I")
                        {           

                            // Series contact: in the plain form, child stays true only if it was
                            // true and the contact conducts.
                            x.input = child;//将电流赋值给该元素
                            child = x.Getout();//每一个X进行一次逻辑的判断与输出结果
                        }

                        if (Info.str.Equals("ANI"))
                        {
                            x.input = child;//将电流赋值给该元素
                            child = x.GetoutI();//每一个X进行一次逻辑的判断与输出结果
                        }
                        //执行的是or操作
                        if (Info.str.Substring(0, 2).Equals("OR")&& Info.str.Equals("ORB") == false &&Info.str.Substring(Info.str.Length - 1) != "I")
                        {
                            
                            // Parallel contact: the element is evaluated with input true, and its
                            // result is OR-ed with the rung result.
                            bool isIf = true;
                            x.input = isIf;
                            //总有一个导通时，便导通
                            child = x.Getout() || child;
                            Debug.Log("OR"+child);
                            Debug.Log("mother" + isIf);
                            Debug.Log("x.GetOut"+x.Getout());

                        }
                        if (Info.str.Equals("ORI"))
                        {

                            bool isIf = true;
                            x.input = isIf;
                            //总有一个导通时，便导通
                            child = x.GetoutI() || child;
                            Debug.Log("ORB中的child" + child);
                        }

                        // The operand's first letter picks the coil kind; T and C keep their
                        // timing or count in fields of x itself.
                        if (Info.str.Equals("OUT"))//输出，无最后一位判断
                        {
                            x.input = child;
                           
                            if (x.type.Equals("Y") || x.type.Equals("M"))
                            {
                                // The cast copies name, type, part and value into a new object, so
                                // OutY's lasting effect is what it writes to every element of that
                                // name.
                                LadderCoil y = (LadderCoil)x;
                                y.OutY(child, i);
                                Debug.Log(y.name+ y.value);
                            }
                            else if (x.type.Equals("T"))
                            {
                                // Index i finds this row's preset, which the loader takes from the
                                // K operand on the next row.
                                x.OutT(child, i);
                            }
                            else if (x.type.Equals("C"))
                            {
                                x.OutC(child, i);
                                Debug.Log("C1的out指令被执行");
                            }
                        }

                        if (Info.str.Equals("SET"))//线圈固定输出
                        {
                            x.input = child;
                            
                            if (child == true)
                            {

                                LadderCoil set_y = (LadderCoil)x;
                                set_y.SET();
                                
                            }
                            return;

                        }

                        if (Info.str.Equals("RST"))
                        {
                            x.input = child;


                            // Acts only while power flows; T and C resets also clear the timer or
                            // counter state kept on elements of that name.
                            if (child == true)
                            {

                                Debug.Log("RST中的child" + child);
                                if (x.type == "Y"|| x.type =="M")
                                {
                                    LadderCoil y = (LadderCoil)x;
                                    y.ExecuteReset();
                                }

                                else if(x.type =="T")//对定时器进行复位
                                {
                                    x.ResetTimer();
                                }

                                else if (x.type == "C")
                                {
                                   x.ResetCounter();
                                }

                            }
                            return;

                        }


                        //执行的是and block操作
                        if (Info.str.Equals("ANB"))
                        {
                            Debug.Log("执行了ANB");
                            //计算每一个ld对应到anb需要的时间差距            
                            int k = Info.difference[i];

                            // For LD X0, LD X1, OR X2, ANB: k is 2, so oldChild[1] holds the X0
                            // result that was saved when LD X1 ran.
                            child = oldChild[i - k] && child;//将上一次值进行逻辑与(左边的值，右边的值)  
                            Debug.Log(child);
                            Debug.Log("结尾执行了ANB");
                        }

                        //执行的是or block操作
                        if (Info.str.Equals("ORB"))
                        {
                           
                            //计算每一个ld对应到anb需要的时间差距            
                            int k = Info.difference[i];
                          
                            // For LD X0, LD X1, ORB: difference[2] is 1, so X1's result is OR-ed
                            // with the X0 result saved at row 1.
                            child = oldChild[i - k] || child;
                            Debug.Log("oldChild的值" + oldChild[i - k]);
                            Debug.Log("ORB中child的值"+child);
                            
                        }

                        if (Info.str.Equals("INV"))//取反
                        {
                            x.input = child;///先将传进来的值赋值给Y
                            child ^= isON;
                            x.value = child;////将取反的值赋值给X，否则下一次的调用给不到子元素
                            
                        }

                        if (Info.str.Equals("NOP"))//执行空触点指令，对逻辑没有影响，作为占位符使用
                        {

                        }

                        // Edge memory is beforeOfPF on the row's element; the coil turns on for
                        // the one pass where the edge is seen and off on the next pass.
                        if (Info.str.Equals("PLF"))
                        {
                            x.input = child;
                            LadderCoil pls_y = (LadderCoil)x;

                            pls_y.DriveSetOnFallingEdge(child, i);
                        }

                        if (Info.str.Equals("PLS"))
                        {
                            x.input = child;
                            LadderCoil pls_y = (LadderCoil)x;

                            pls_y.DriveSetOnRisingEdge(child, i);
                        }  
                        
           
                    }
                }
                    
                
                catch (Exception e)
                {
                    Debug.Log(e);
                }

            }

            //判断LD用什么方式进行保存
            public void ReJudgeLD(int i)
            {
                try
                {
                    // Type 1 marks an LD whose block an ANB closes, type 2 one an ORB closes; both
                    // save child at index i for the closing row, while 0 and -1 save nothing.
                    if (Info.LDtype[i] == 0)
                    {
                    }
                    else if (Info.LDtype[i] == 1)//是父类
                    {
                        oldChild[i] = child;
                    }
                    else if (Info.LDtype[i] == 2)//是子类
                    {
                        oldChild[i] = child;
                    }

                }
                catch (Exception e)
                {
                    Debug.Log(e);
                }
            }

        
        /// <summary>
        ///获取OR和AND指令对应的END下标值 
        /// </summary>
        public void ReGetFamilyEnd()
        {
            Debug.Log("执行了ReGetFamilyEnd");
            // One zero slot per instruction, so the indexed writes below stay in range.
            for(int j = 0; j < Info.instructions.Count; j++)
            {
                Info.difference.Add(0);
            }
            try
            {
                // From each LD row, counts forward: +1 for each LD and -1 for each ANB or ORB; the
                // block row that brings the count to zero closes this LD's block and gets its
                // distance.
                for (int i = 0; i < Info.instructions.Count; i++)
                {
                    Info.LDtype.Add(-1);
                    if (Info.instructions[i].Length!=0 &&Info.instructions[i].Substring(0,2).Equals("LD"))//执行该操作的是LD这一命令
                    {
                       
                        int flag = 1;
                        Info.LDtype[i] = 0;

                        for (int j = i + 1; j < Info.instructions.Count; j++)
                        {
                            if (Info.instructions[j].Length != 0 && Info.instructions[j].Substring(0,2).Equals("LD"))
                            {
                                flag++;//如果检测到这一列内置有一个LD，便会自动+1
                                
                            }
                            else if (Info.instructions[j].Equals("ANB"))
                            {
                                flag--;
                                if (flag == 0)
                                {
                                    Info.LDtype[i] =1;//父子分离点
                                    Info.difference[j] = j - i;
                                    break;
                                }
                            }
                            else if (Info.instructions[j].Equals("ORB"))
                            {
                                flag--;
                                if (flag == 0)
                                {
                                    Info.LDtype[i] = 2;//父子讨论点
                                    Info.difference[j] = j - i;

                                    Debug.Log("布朗");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

                Debug.Log(e);
            }
        }

        }

    }
}
