/*
 * On each left click, spawns a copy of ClickShowUp at the cursor's screen x,y converted to world
 * space, with z set to 0.
 */
using UnityEngine;

public class ClickShow : MonoBehaviour
{
	public Transform ClickShowUp;
	
	public virtual void Start (){
	
	}
	public virtual void Update (){
		if(Input.GetMouseButtonDown(0)){
			ClickNow();
		}
	}
	public virtual void ClickNow (){ //點滑鼠左鍵時跳出顯示
		float fX = Input.mousePosition.x;
		float fY = Input.mousePosition.y;  
		
		//根据不同的距离换算出计算坐标    
		Vector3 PrinterPos = Camera.main.ScreenToWorldPoint(new Vector3(fX,fY,0));
		PrinterPos = new Vector3(PrinterPos.x,PrinterPos.y,0.0f);
		
		//在这个坐标建立一个物件
		Instantiate(ClickShowUp,PrinterPos,Quaternion.identity);
	}
}
