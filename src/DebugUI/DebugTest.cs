/*
 * Debug helper whose constructor hides the given root object; its first test action, OnTest1,
 * shows or hides the UI camera and the floating/head-info root that UIGScreenMgr creates.
 */
using System;
using UnityEngine;
using String = System.String;

namespace DebugUI
{
    public class DebugTest    
    {
        protected GameObject m_Panel_Main;       
       

		protected GameObject test1;
		protected GameObject test2;

        protected int m_iMaxBtns = 6;//预计显示的最大按钮数

        public DebugTest(GameObject rootNode)
        {
            rootNode.SetActive(false);
        }

        protected void HideOrShowUI()
        {
            // Each object is looked up by name once and cached, which matters because
            // GameObject.Find skips inactive objects, so after the first hide a new lookup would
            // fail; every call flips the current state, so two calls restore it.
            if (test1 == null)
            {
                test1 = GameObject.Find("UICamera");
            }
            if (test1 != null)
            {
                test1.SetActive(!test1.activeSelf);
            }
            if (test2 == null)
            {
                test2 = GameObject.Find("UIFloatAndHeadInfoRoot");
            }
            if (test2 != null)
            {
                test2.SetActive(!test2.activeSelf);
            }
        }
        protected void OnTest1()
        {
            HideOrShowUI();
        }

        protected void OnTest2()
        {
        }

        protected void OnTest3()
        {
        }

        protected void OnTest4()
        {
        }

        protected void OnTest5()
        {
        }

        protected void OnTest6()
        {
        }
    }
}
