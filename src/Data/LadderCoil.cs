#if true
using UnityEngine;
using System;

namespace Data
{
    class LadderCoil
    {


        public string part, name, instr, type;
        public bool input;
        public bool ContactEnabled;
        public bool value;
        public string PFtype = "N";//用于判断上升沿和下降沿
        public bool beforeOfPF;//用来比较上一个值保存的值现在是否发生了改变
        //执行的过程
        public void OutY(bool child, int i)
        {
            bool isON = true;

            name = Info.Elements[i].name;

            try
            {


                if (child != value)//当y的值与现在设定的值不同时执行
                {
                    value = child;//Y的值
                    for (int j = 0; j < Info.Elements.Count; j++)
                    {
                        if (Info.Elements[j].name != null && Info.Elements[j].name.Equals(name))//将当前行中与的Y值相等的地方进行修改
                        {
                            Info.Elements[j].ContactEnabled ^= isON;
                            Info.Elements[j].InverseContactEnabled ^= isON;
                            Info.Elements[j].value = child;
                        }

                    }
                }

                value = child;

            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        #region 强制类型转化
        public static explicit operator LadderCoil(LadderElement v)
        {
            LadderCoil y = new LadderCoil();
            try
            {

                if (v.name != null)
                {
                    y.part = v.part;
                    y.value = v.value;
                    y.type = v.type;
                    y.name = v.name;
                }

            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return y;
        }
        #endregion




        public void DriveSetOnRisingEdge(bool child, int i)
        {
            try
            {
                if (Simulation.times == 0)
                {
                    Info.Elements[i].beforeOfPF = child;
                    return;
                }


                if (child == true && Info.Elements[i].beforeOfPF == false)
                {
                    Info.Elements[i].beforeOfPF = child;
                    child = true;
                    OutY(child, i);
                }
                else
                {
                    Info.Elements[i].beforeOfPF = child;
                    child = false;
                    if (value == true)
                    {
                        OutY(child, i);
                    }

                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        public void DriveSetOnFallingEdge(bool child, int i)
        {
            try
            {
                if (Simulation.times == 0)
                {
                    Info.Elements[i].beforeOfPF = child;
                    return;
                }
                if (child == false && Info.Elements[i].beforeOfPF == true)
                {
                    Info.Elements[i].beforeOfPF = child;
                    child = true;
                    OutY(child, i);
                }
                else
                {
                    Info.Elements[i].beforeOfPF = child;
                    child = false;
                    if (value == true)
                    {
                        OutY(child, i);
                    }

                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        private bool IsOutCoil(string instruction)
        {
            string instructions = "OUT SET RST PLS PLF";
            int result = instructions.IndexOf(instruction);
            return result == -1 ? false : true;
        }
        public int SET()//位置 线圈
        {

            bool isON = true;
            int i = 0;

            try
            {
                for (; i < Info.instructions.Count && Info.Elements[i] != null; i++)//检测当前x所在的元素在指令表中的第一个位置
                {
                    if (Info.Elements[i].name != null && Info.Elements[i].name.Equals(name) && IsOutCoil(Info.instructions[i]))//找到X4第一次出现的位置,用于检测离响应指令最近的线圈
                    {
                        break;
                    }

                }
                if (i == Info.instructions.Count)
                {
                    return -1;
                }

                if (Info.Elements[i].value == false)
                {
                    Info.Elements[i].value = true;//设定为导通

                    #region 这个地方执行的是对设置输出则输出为高电平的特征
                    for (int j = 0; j < Info.Elements.Count; j++)
                    {
                        if (Info.Elements[j] != null && Info.Elements[j].name != null && Info.Elements[j].name.Equals(name))
                        {
                            Info.Elements[j].ContactEnabled ^= isON;
                            Info.Elements[j].InverseContactEnabled ^= isON;
                        }

                    }
                    #endregion



                }
                #region 实现的是对X元素进行SET指令执行
                for (int i1 = i; i1 < Info.Elements.Count; i1++)
                {
                    if (Info.Elements[i1] != null && Info.Elements[i1].name != null && Info.Elements[i1].name.Equals(name) && IsOutCoil(Info.instructions[i1]))
                    {
                        Info.Elements[i1].value = true;
                    }

                }
                #endregion

            }
            catch (Exception e)
            {
                Debug.Log(e);
            }



            return i;
        }


     

        #region 复位指令

        public int ExecuteReset()
        {
            bool isON = true;
            Debug.Log("开始执行了RST");
            int i = 0;
            //检测找到第一个对应的元素
            for (; i < Info.instructions.Count; i++)
            {
                if (Info.Elements[i] !=null && Info.Elements[i].name != null && Info.Elements[i].name.Equals(name))
                {
                    break;
                }

            }
            if (i == Info.Elements.Count)
            {
                i = -1;
            }

            #region 执行原有操作
            if (value == true)
            {
                for (int j = 0; j < Info.Elements.Count; j++)
                {
                    if (Info.Elements[j] != null && Info.Elements[j].name != null && Info.Elements[j].name.Equals(name))
                    {
                        Info.Elements[j].ContactEnabled ^= isON;//将X的值置为false;
                        Info.Elements[j].InverseContactEnabled ^= isON;
                        Info.Elements[j].value = false;
                        Debug.Log(j);
                        Debug.Log("RST指令");

                    }

                }
            }
            #endregion
            return i;
        }
        #endregion


    }
}
#endif
