// Stand-in for the LightningBolt visual effect plug-in: no renderer, it only holds the bolt's end.
using UnityEngine;

namespace DigitalRuby.LightningBolt
{
    public class LightningBoltScript : MonoBehaviour
    {
        public GameObject EndObject;
    }
}
