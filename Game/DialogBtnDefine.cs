/*
 * Describes one dialog button: its label, the listener object and method to message on click, the
 * argument passed, and whether the dialog then closes.
 */
using System;
using UnityEngine;

public class DialogBtnDefine
{
	public String BtnText;	    //按钮文字
	public GameObject ClickBtnListener;    //点击按钮的监听器
	public string ClickFuncName;	//点击按钮后调用的函数
	public bool closeDialog = true;	//是否关闭dialog
	public int receiveObjId;	//传递的对象的id，用于确定删除哪个对象，比如删除圣灵
	public object obj;		//需要传给点击按钮处理函数的参数object
}
