/*
 * Shop screen whose back button loads the Levels scene, while a label shows the profile's gold
 * each frame.
 */
using UnityEngine;

public class ShopScene : MScene {

    public tk2dTextMesh countCointText;

    protected override void InitGui() {
        base.InitGui();
        getButton("BackBtn").onClick = (MButton a) => {
            Application.LoadLevel("Levels");
        };
        getButton("BackBtn").onDown = (_) => {
        };
    }
    void Update()
    {
        // Rewritten every frame, so gold changes appear without notification; 250 gold shows as
        // x250.
        countCointText.text = "x" + MApplication.instance.profile.gold;
    }
}
