/*
 * Static lists shared by the loader and the scan thread; index i names the same program row in
 * each list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    public static class Info
    {
       public static List<string> stepnum = new List<string>();
       public static List<string> instructions = new List<string>();
       public static List<LadderElement> Elements = new List<LadderElement>();

        public static List<string> Presets = new List<string>();//存放定时器和计数器的时间；
        public static string str;//存放指令
        public static int BottleCounter;

        public static List<int> LDtype = new List<int>();
        /// <summary>
        /// Nonzero only at an ANB or ORB row, where it is the distance back to the LD that opened
        /// that block.
        /// </summary>
        public static List<int> difference = new List<int>();

        public static int bottleSwitch = 1;

        public static int sensor;
        public static bool isCrun;//是否执行了计数器的开关

        public static long now=0;


    }
 

    
}
