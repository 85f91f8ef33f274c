/*
 * Steps a character carousel one entry left or right. Each click reads the index of the centred
 * entry, moves it within characterListPanel.characterArr, and centres the grid on the child named
 * after that character's model. index is static, so all buttons share it.
 */
using UnityEngine;

public class ScrollBarButton : MonoBehaviour {

    public CharacterListPanel characterListPanel;
    private UICenterOnChild uiGrid;
    private UICenterOnChild uiGrid_Small;

    public static int index = 0;
    void Start()
    {
        uiGrid = characterListPanel.transform.Find("ButtonSprite/CharacterView(Small)/UIGrid").GetComponent<UICenterOnChild>(); 
    }

    void OnClick()
    {
		Sound.getInstance().Play("voice_click",1,false,true);
        // The index is re-read from the centred child on each click, so a drag between clicks is
        // taken into account.
        index = uiGrid.centeredObject.transform.GetComponent<CharacterValue>().index;
        switch (transform.name)
        {
            case "ScrollButton(Left)":

                index--;

                // Left stops at 0 and right at Count - 1: with 5 characters, right from 4 stays at
                // 4.
                if (index <= 0)//边界判断
                {
                    index = 0;
                }


                moveCharacterList();
            break;
            case "ScrollButton(Right)":

                index++;

                if (index > characterListPanel.characterArr.Count - 1)//边界判断
                {
                    index = characterListPanel.characterArr.Count - 1;
                }

                moveCharacterList();
            break;
        }
    }

    void moveCharacterList()
    {


        
        string model = characterListPanel.characterArr[index].characterConfigData.model;
        // The grid child must be named exactly after the model string.
        uiGrid.CenterOn(uiGrid.transform.Find(model).GetComponent<Transform>().transform);
        
    }
}
