using UnityEngine;
using UnityEngine.UI;
