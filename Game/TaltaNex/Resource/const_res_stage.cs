/*
 * Plain holder pairing a level number with a stage number.
 */
using UnityEngine;
using TaltaNex.Communion;

namespace TaltaNex.Resource
{
    public class const_res_stage
    {
        public int level;
        public int stage;
    }
}
