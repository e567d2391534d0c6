/*
 * Moves a bottle through numbered stages and mirrors its trigger contacts into Info.Elements.
 * OnTriggerEnter reads trigger names to set the shared Info.bottleSwitch stage and the static
 * targets, flips the X2F, Y52 and X4D flag pairs, and adds score; OnTriggerExit flips X2F and X4D
 * back. Each physics step, FixedUpdate turns the disks and moves the bottle and handle for the
 * current stage. It then scans Info.Elements for set M1, X2F, M2, Y6E, Y5F and Y52 values, which
 * drive the belt, the lamps and the TableCreate row highlights. The Belt comes from the object
 * named "model" in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

using Data;
namespace Data
{
    public class AnimatorSpeed : MonoBehaviour
    {
        public GameObject Bottle;
        public Transform Handle;//水瓶上的手柄
        public Transform X4DTrigger;//推瓶子的手柄
        public Transform PlaceTarget;//瓶子回归手柄位置

        public Transform SpareTarget;
        public GameObject BigDisk;//大圆盘
        public GameObject SmallDisk1;//小圆盘
        public GameObject SmallDisk2;//小圆盘
        public Image Lamp1;
        public Image Lamp2;
        public Text ScoreText;
        private GameObject model;
        Belt belt;//Belt脚本

        /// <summary>
        /// These targets are static, so every AnimatorSpeed instance shares them, and each is set
        /// by whichever instance last entered a matching trigger.
        /// </summary>
        static GameObject PillarTarget;
        static GameObject SmallDisk1Target;
        static GameObject SmallDisk2Target;
        static GameObject FinalTarget;
        /// <summary>
        /// SmoothDamp's smooth time is roughly the seconds needed to close in on the target: 1.5
        /// for the handle and 0.5 for the bottle. Smaller values move faster.
        /// </summary>
        public float smoothTime1 = 1.5f;//推杆推瓶
        public float smoothTime2 = 0.5f;//瓶子复位
        /// <summary>
        /// The bottle's velocity is shared by its SmoothDamp calls, so switching to a new target
        /// carries the previous motion over instead of starting from rest; the handle keeps its own.
        /// </summary>
        Vector3 velocity = Vector3.zero;
        /// <summary>
        /// The handle uses its own velocity, so its damping in stage 3 and in the Y6E/Y5F branch
        /// never feeds into the bottle's motion.
        /// </summary>
        Vector3 handleVelocity = Vector3.zero;
        /// <summary>
        /// Belongs to this instance and starts at 0. Each scoring trigger adds 10.
        /// </summary>
        private int score;
        void Awake()
        {
            // The scene must hold an active object named "model" that carries a Belt, because
            // belt.Stop and belt.Slow are called below without checks.
            model = GameObject.Find("model");
            belt = model.GetComponent<Belt>();
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void FixedUpdate()
        {
            // Turns a fixed number of degrees per physics step about local Z. The small disks turn
            // twice as fast as the big one and in opposite directions to each other, and the real
            // rate follows the fixed timestep.
            BigDisk.transform.Rotate(0f, 0f, 0.2f);
            SmallDisk1.transform.Rotate(0f, 0f, -0.4f);
            SmallDisk2.transform.Rotate(0f, 0f, 0.4f);
            // Stages 1 and 2 move nothing in this method; stage 2 only logs on each step.
            if (Info.bottleSwitch == 1)//瓶子走
            {
            }
            if (Info.bottleSwitch == 2)//遇到传感器
            {
                Debug.Log("2");

            }
            if (Info.bottleSwitch == 3)
            {
                // Translate works in the bottle's own space, so it advances 0.01 units along its
                // local -X on every step. Stage 3 lasts until another trigger changes the stage.
                Bottle.transform.Translate(-0.01f, 0f, 0f);
                Handle.position = Vector3.SmoothDamp(Handle.position, PlaceTarget.position, ref handleVelocity, smoothTime1);//在这边推瓶

            }
            // Indexes Info.Elements by the instruction count, so Elements needs at least that many
            // entries, and the same index m picks the TableCreate row to highlight. This runs on
            // every physics step, so a value that stays set repeats its action on each step.
            for (int m = 0; m < Info.instructions.Count; m++)//遍历主控制动作和通辑块
            {
                if (Info.Elements[m].name != null)
                {
                    if (Info.Elements[m].name.Equals("M1"))
                    {
                        if (Info.Elements[m].value == true)
                        {
                            // Needs TableCreate.DisPlay to have built row m first; DisPlay fills
                            // rows only from index 1.
                            TableCreate.ChangeColor(m);
                        }
                    }
                    else if (Info.Elements[m].name.Equals("X2F"))
                    {
                        if (Info.Elements[m].value == true)
                        {
                            TableCreate.ChangeColor(m);
                        }
                    }
                    else if (Info.Elements[m].name.Equals("M2"))
                    {
                        if (Info.Elements[m].value == true)
                        {
                            TableCreate.ChangeColor(m);
                        }
                    }
                    else if (Info.Elements[m].name.Equals("Y6E"))
                    {
                        if (Info.Elements[m].value == true)
                        {
                            Debug.Log(Info.Elements[m].value);
                            TableCreate.ChangeColor(m);
                            // Only Y5F entries listed after this Y6E are counted. If several set
                            // Y5F entries follow, each one repeats the stop, the handle step and
                            // the highlight.
                            for (int j = m + 1; j < Info.instructions.Count; j++)//遍历主控制动作和通辑块
                            {
                                if (Info.Elements[j].name != null)
                                {
                                    if (Info.Elements[j].name.Equals("Y5F"))
                                    {
                                        if (Info.Elements[j].value == true)
                                        {
                                            belt.Stop();
                                            // Shares handleVelocity with stage 3, so when both
                                            // apply in the same step the handle is damped twice.
                                            Handle.position = Vector3.SmoothDamp(Handle.position, PlaceTarget.position, ref handleVelocity, smoothTime1);//(S1)
                                            Lamp2.color = Color.green;
                                            TableCreate.ChangeColor(j);
                                            Debug.Log("Y6E、Y5F都为ON");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (Info.Elements[m].name.Equals("Y52"))
                    {
                        if (Info.Elements[m].value == true)
                        {
                            Debug.Log("Y52输出");
                            // Runs on every step while Y52 stays set, which keeps the belt at 0.3
                            // and advances the bottle 0.01 along its local Z per step. Entering
                            // Tri_X2F sets this value to false.
                            belt.Slow();
                            Lamp1.color = Color.green;
                            TableCreate.ChangeColor(m);
                            Bottle.transform.Translate(0f, 0f, 0.01f);
                        }
                    }
                }
            }
            // In stages 5 to 9 the damping starts from this component's transform, not from the
            // bottle's. The two positions match only if this script sits on the bottle itself.
            if (Info.bottleSwitch == 5)
            {
                // PillarTarget is assigned only when a Pillar trigger is entered. If stage 5 is
                // reached any other way, this line throws a NullReferenceException.
                Vector3 aim1 = PillarTarget.transform.position;
                Bottle.transform.position = Vector3.SmoothDamp(transform.position, aim1, ref velocity, smoothTime2);

            }
            if (Info.bottleSwitch == 6)
            {
                // SmallDisk1Target is set only by an SD1_*_3 trigger, and stage 7 likewise depends
                // on an SD2_*_3 trigger.
                Vector3 aim2 = SmallDisk1Target.transform.position;
                Bottle.transform.position = Vector3.SmoothDamp(transform.position, aim2, ref velocity, smoothTime2);

            }
            if (Info.bottleSwitch == 7)
            {
                Vector3 aim3 = SmallDisk2Target.transform.position;
                Bottle.transform.position = Vector3.SmoothDamp(transform.position, aim3, ref velocity, smoothTime2);

            }
            if (Info.bottleSwitch == 8)
            {
                Vector3 aim4 = FinalTarget.transform.position;
                Bottle.transform.position = Vector3.SmoothDamp(transform.position, aim4, ref velocity, smoothTime2);
            
                // Stage 8 applies a single damping step and then moves to stage 9, which from the
                // next step carries the bottle on to the same final target.
                Info.bottleSwitch = 9;
            }
            else if (Info.bottleSwitch == 9)
            {
                Bottle.transform.position = Vector3.SmoothDamp(transform.position, FinalTarget.transform.position, ref velocity, smoothTime2);
            }
        }

        void OnTriggerEnter(Collider other)
        {
            // XOR with true flips each flag, so entering and then leaving the same trigger
            // restores X2F and X4D.
            bool change = true;
            // Tri_Bottle and Tri_X4D each add 10 points per entry. Tri_X4D is checked again
            // further down for its flag flip.
            if (other.name == "Tri_Bottle")
            {
                SetScoreText();
            }
            if (other.name == "Tri_X4D")
            {
                SetScoreText();
            }
            if (other.name == "Tri_X2F")
            {
                Debug.Log(other.name);
                Debug.Log("撞了");
                // A single entry stops the belt and sets stage 2. The loop then flips X2F's pair,
                // flips Y52's pair and forces Y52's value to false, which ends the Y52 branch in
                // FixedUpdate.
                belt.Stop();
                Info.bottleSwitch = 2;
                for (int i = 0; i < Info.instructions.Count; i++)
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X2F"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                            Debug.Log("X2F变ON");
                        }
                        if (Info.Elements[i].name.Equals("Y52"))
                        {
                            // Y52's flags are flipped only here, and OnTriggerExit leaves them
                            // alone, so each Tri_X2F entry toggles them once more.
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                            Info.Elements[i].value = false;
                        }
                    }
                }
            }
            if (other.name == "Box071")
            {
                Debug.Log("撞挡板");
                // Stage 3 starts the push: from the next step FixedUpdate moves the bottle along
                // -X and the handle toward PlaceTarget.
                Info.bottleSwitch = 3;
            }
            if (other.name == "Tri_X4D")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X4D"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                            Debug.Log("X4D变ON");
                        }
                    }
                }
            }
            if (other.name == "Pillar1_3")
            {
                // Looks the pillar up by name instead of using other, so the target is whichever
                // active object GameObject.Find returns for that name. Each PillarN_3 block below
                // works the same way.
                PillarTarget = GameObject.Find("Pillar1_3");
                Info.bottleSwitch = 5;
            }
            if (other.name == "Pillar2_3")
            {
                PillarTarget = GameObject.Find("Pillar2_3");
                Info.bottleSwitch = 5;
            }
            if (other.name == "Pillar3_3")
            {
                PillarTarget = GameObject.Find("Pillar3_3");
                Info.bottleSwitch = 5;
            }
            if (other.name == "Pillar4_3")
            {
                PillarTarget = GameObject.Find("Pillar4_3");
                Info.bottleSwitch = 5;
            }
            if (other.name == "Pillar5_3")
            {
                PillarTarget = GameObject.Find("Pillar5_3");
                Info.bottleSwitch = 5;
            }
            if (other.name == "Pillar6_3")
            {
                PillarTarget = GameObject.Find("Pillar6_3");
                Info.bottleSwitch = 5;
                Debug.Log("碰到Pillar6_3");
            }

            // SD1 names set SmallDisk1Target and stage 6, and SD2 names set SmallDisk2Target and
            // stage 7, using the same lookup by name.
            if (other.name == "SD1_1_3")
            {
                SmallDisk1Target = GameObject.Find("SD1_1_3");
                Info.bottleSwitch = 6;
            }
            if (other.name == "SD1_2_3")
            {
                SmallDisk1Target = GameObject.Find("SD1_2_3");
                Info.bottleSwitch = 6;
            }
            if (other.name == "SD1_3_3")
            {
                SmallDisk1Target = GameObject.Find("SD1_3_3");
                Info.bottleSwitch = 6;
            }

            if (other.name == "SD2_1_3")
            {
                SmallDisk2Target = GameObject.Find("SD2_1_3");
                Info.bottleSwitch = 7;
            }
            if (other.name == "SD2_2_3")
            {
                SmallDisk2Target = GameObject.Find("SD2_2_3");
                Info.bottleSwitch = 7;
            }
            if (other.name == "SD2_3_3")
            {
                SmallDisk2Target = GameObject.Find("SD2_3_3");
                Info.bottleSwitch = 7;
            }
            if (other.name == "Tri7")
            {
                // Stage 8 lasts one physics step before FixedUpdate sets stage 9. Entering Tri7
                // again resets the stage to 8 for one more step.
                FinalTarget = GameObject.Find("Tri7");
                Info.bottleSwitch = 8;
                Debug.Log(Info.bottleSwitch);
            }
        }
        void OnTriggerExit(Collider other)
        {
            // Only X2F and X4D are flipped back. The stage and the targets set on entry keep their
            // values.
            bool change = true;
            if (other.name == "Tri_X2F")
            {
                Debug.Log("停止");
                for (int i = 0; i < Info.instructions.Count; i++)
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X2F"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                            Debug.Log("X2F变OFF");
                        }
                    }
                }

            }
            if (other.name == "Tri_X4D")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X4D"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                            Debug.Log("X4D变OFF");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For example, entering Tri_Bottle and then Tri_X4D makes the score 20, which is shown in
        /// red rich text.
        /// </summary>
        void SetScoreText()
        {
            score = score + 10;
            string s = score.ToString();
            ScoreText.text = "分数为：<color=#ff0000ff>" + s + "</color>";
            Debug.Log("显示分数");
        }
    }
}
