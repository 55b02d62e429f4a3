using UnityEngine;

public class PausePanel : BaseUI {

  void Start() { }

  // Update is called once per frame
  void Update() { }
}
