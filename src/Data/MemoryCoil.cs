#if true
using UnityEngine;

namespace Data
{
    class MemoryCoil:LadderCoil
    {
        public MemoryCoil()
        {

        }
    }
}
#endif
