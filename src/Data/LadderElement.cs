#if true

using UnityEngine;
using System;

namespace Data
{
    public class LadderElement
    {

        //给的值，首先需要设置该元素的类型
        public string part, name, instr, type;

        //输入输出值

        public bool input;
        //对应的lable的值
        public bool value;
        public bool ContactEnabled;
        public bool InverseContactEnabled = true;//输出X的常开状态
        public string PFtype = "N";//用于判断上升沿和下降沿

        public bool beforeOfPF;//用来比较上一个值保存的值现在是否发生了改变
       
        private long max;
        private long now;//计数器当前的计数值
        private bool before;
        private bool isCrun;//是否执行了计数器
        private static int k;//定时器的设定值
        private static int delay;//计算定时器的延迟
        private bool isTrun;//是否执行了定时器
        private int c;//用于计算定时器

        private int msPerUnit=100;

        DateTime date2 = new DateTime();

        //要求：true输出高电平，false输出低电平
        public bool Getout()
        {

            beforeOfPF = value;
            value = input && ContactEnabled;


            string funData = Info.str.Substring(Info.str.Length -1);
            if (funData.Equals("P"))
            {
                Debug.Log("上升沿");
                if(Simulation.times == 0)
                {
                    return false;
                }

                if (value==true && beforeOfPF ==false )
                {Debug.Log("上升沿");
                    return   true;//上升沿,此指令走0步
                }
                Debug.Log("上升沿");
                return false;
            }

            if (funData.Equals("F"))
            {
                if(Simulation.times ==0)
                {
                    return false;
                }

                if (value ==false &&  beforeOfPF==true)
                {Debug.Log("下降沿");
                    return   true;//下降沿
                }
                return false;
            }
            

            return value;//返回的是value值和ContactEnabled值相与的的结果

        }

        #region X的常闭点
        public bool GetoutI()
        {

            beforeOfPF = value;
            value = input && InverseContactEnabled;
            return value;

        }
        #endregion


        #region 将字符串转化为类
        public static explicit operator LadderElement(string v)
        {
            LadderElement x = new LadderElement();

            try
            {
                if (v.Length > 0)//确保v是在有值的时候
                {
                    x.part = v;
                    x.name = v;
                    x.type = v.Substring(0, 1);
                }
               
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return x;




        }


        #endregion







        /// <summary>
        /// 设定计数器的指令
        /// </summary>
        /// <param name="child"></param>
        public void OutC(bool child, int i)
        {
            
            if (Simulation.times == 0)
            {
                before = child;
            }

            if (child == false)
            {
                before = child;
            }
            
            if (child == true)
            {
                

                if(isCrun == false)
                {
                    max = System.Int64.Parse(Info.Presets[i]);
                    isCrun = true;
                }
                if(before ==false)
                {
                    before = true;      
                    if (now < max)
                    {
                        now++;
                        if(now == max)//上升沿
                        {
                            TurnCounterOn();
                            Debug.Log("开始计数");
                        }
                    }                    
                }
               
            }

        }


        //重写输出图像
        private void TurnCounterOn()//执行输出结果的操作,进行拨片
        {
            bool isON = true;
            value = true;
           
            for (int i = 0; i < Info.Elements.Count; i++)
            {
                if (Info.Elements[i].name != null && Info.Elements[i].name.Equals(name))
                {
                    Info.Elements[i].ContactEnabled ^= isON;
                    Info.Elements[i].InverseContactEnabled ^= isON;
                    Info.Elements[i].value = true;
                }

            }





        }

        /// <summary>
        /// 计数器
        /// </summary>
        /// <returns></returns>
        public int ResetCounter()
        {
            LadderCoil rst = (LadderCoil)this;
            int a = rst.ExecuteReset();
            if(a != -1)
            {
                // The count sits on the OUT line's element, so every element of this name is reset.
                for (int j = 0; j < Info.Elements.Count; j++)
                {
                    if (Info.Elements[j].name != null && Info.Elements[j].name.Equals(name))
                    {
                        Info.Elements[j].now = 0;
                        Info.Elements[j].before = false;
                        Info.Elements[j].isCrun = false;
                    }
                }
            }
            return a;//表示的是X在所有的指令中的所在的位置   
        }

        /// <summary>
        /// 定时器
        /// </summary>
        /// <returns></returns>
        public int ResetTimer()
        {
            LadderCoil rst = (LadderCoil)this;
            int a = rst.ExecuteReset();
            
            if (a != -1)
            {
                // The timing sits on the OUT line's element, so every element of this name is reset.
                for (int j = 0; j < Info.Elements.Count; j++)
                {
                    if (Info.Elements[j].name != null && Info.Elements[j].name.Equals(name))
                    {
                        Info.Elements[j].isTrun = false;
                    }
                }
                
            }
            return a;//表示的是X在所有的指令中的所在的位置   
        }


        public void OutT(bool child, int i)
        {
            bool isON = true;
            try
            {
              
                Debug.Log(c);
                Debug.Log(Info.Elements[i].name);
                Debug.Log(Info.Elements[i].type);

                if (child && isTrun == false)
                {
                    k = int.Parse(Info.Presets[i]);
                    delay = k * msPerUnit;
                    date2 = System.DateTime.Now.AddMilliseconds(delay);
                    isTrun = true;
                    c = 0;
                }

                if (child && isTrun == true && c == 0)
                {
                    System.DateTime date3 = System.DateTime.Now;

                    int resultOfCompare = DateTime.Compare(date2, date3);
                    if (resultOfCompare < 0)
                    {
                        Debug.Log("date2的时间早于date3的时间");
                        TurnTimerOn();
                        c = 1;

                    }

                } 
                
                if (child == false && isTrun == true)
                {
                    isTrun = false;
                    if (value ==true)
                    {
                        value = false;
                        for (int k = 0; k < Info.Elements.Count; k++)
                        {
                            if (Info.Elements[k] != null && Info.Elements[k].name != null && Info.Elements[k].name.Equals(name))
                            {
                                Info.Elements[k].ContactEnabled ^= isON;
                                Info.Elements[k].InverseContactEnabled ^= isON;
                                Info.Elements[k].value = false;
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



        public void TurnTimerOn()
        {
            bool isON = true;
            value = true;
            for (int i = 0; i < Info.Elements.Count; i++)
            {
                if (Info.Elements[i].name != null && Info.Elements[i].name.Equals(name))
                {
                    Info.Elements[i].ContactEnabled ^= isON;
                    Info.Elements[i].InverseContactEnabled ^= isON;
                    Info.Elements[i].value = true;
                }

            }



        }

    }
}
#endif
