/*
 * Fades a menu popup in and out by driving the alpha of every SpriteRoot and SpriteText child
 * gathered in Start, and for Popup screens adds a small scale bounce. ShowScreen and HideScreen
 * either apply the end state at once or set a flag that Update advances each frame. A finished
 * fade-out deactivates the object. Subclasses hook in through the virtual GetAllHandler,
 * UpdateScreen and BackScreenName.
 */
using UnityEngine;

public class PopupBase : MenuBaseScreen
{
	//--------------------------------------------------
	// Public Member Variables
	//--------------------------------------------------
	
	public eScreenType ScreenType = eScreenType.Popup;

	public enum eScreenType
	{
		Popup,
		Drawer
	}
	
    private SpriteRoot[] m_allSRNodes;
    private SpriteText[] m_allSTNodes;
	
    private bool m_fadeIn = false;
    private bool m_fadeOut = false;
	
    private float m_fadeAlpha = 0.0f;
    /// <summary>
    /// Alpha change per unit of DeltaTime: with the default 5, a fade completes once DeltaTime has
    /// summed to 0.2.
    /// </summary>
    public  float m_fadeTime = 5.0f;
    
    private Transform m_myTransform;
    private Vector3 m_targetScale;

    /// <summary>
    /// An animated show grows the popup from 0.95 toward the 1.05 overshoot, then settles it back
    /// to 1.
    /// </summary>
    private Vector3 m_startScale = new Vector3(0.95f,0.95f,1f);
    private Vector3 m_midScale = new Vector3(1.05f, 1.05f, 1f);

    protected virtual void Awake()
    {
        base.Awake();
        m_myTransform = transform;
    }
    protected virtual void Start()
    {
        base.Start();
		
		// Children are collected once here, so ones added later are not faded; before Start the
		// arrays are null, which every loop checks.
		LoadAllChildHandles();
    }
	
	protected void LoadAllChildHandles()
	{
		m_allSRNodes = GetComponentsInChildren< SpriteRoot >();
        m_allSTNodes = GetComponentsInChildren< SpriteText >();
	}
	
    protected virtual void Update()
    {
        base.Update();
        // If both flags were set, only the fade-out branch would run.
        if(m_fadeIn && !m_fadeOut)
        {    
            m_fadeAlpha += DeltaTime * m_fadeTime;
		
            // On reaching full alpha the scale is snapped to 1 in case the lerp had not yet
            // settled.
            if ( m_fadeAlpha >= 1.0f )
            {
				m_fadeAlpha = 1.0f;
				m_fadeIn = false;
				m_myTransform.localScale = Vector3.one;
                
			}
			
			if ( m_allSRNodes != null )
			{
				for( int i = 0 ; i < m_allSRNodes.Length ; i++ )
				{
					Color col = m_allSRNodes[ i ].Color;
					col.a = m_fadeAlpha;
					m_allSRNodes[ i ].SetColor( col );
				}
			}
			
			if ( m_allSTNodes != null )
			{
				for( int i = 0 ; i < m_allSTNodes.Length ; i++ )
				{
					Color col = m_allSTNodes[ i ].Color;
					col.a = m_fadeAlpha;
					m_allSTNodes[ i ].SetColor( col );
				}
			}

			if(ScreenType == eScreenType.Popup)
			{
				// Lerp factor is 20 times Time.deltaTime; once the scale is within 0.01 of the
				// 1.05 overshoot, the target switches to 1, which produces the bounce.
				m_myTransform.localScale = Vector3.Lerp (m_myTransform.localScale, m_targetScale, Time.deltaTime * 20f);
				
				if(Mathf.Abs((m_myTransform.localScale - m_midScale).magnitude) <= 0.01f) {
					m_targetScale = Vector3.one;
				}
			}
        }
    
        if(m_fadeOut)
        {
            m_fadeAlpha -= DeltaTime * m_fadeTime;
            
			if( m_fadeAlpha <= 0.0f )
            {
                m_fadeAlpha = 0.0f;
                m_fadeOut = false;

				// A fade-out ends by deactivating the popup; the immediate hide path does the same
				// without animation.
				gameObject.SetActive (false);
			}
			
			if ( m_allSRNodes != null )
			{
				for( int i = 0 ; i < m_allSRNodes.Length ; i++ )
				{
					Color col = m_allSRNodes[ i ].Color;
					col.a = m_fadeAlpha;
					m_allSRNodes[ i ].SetColor( col );
				}
			}
			
			if ( m_allSTNodes != null )
			{
				for( int i = 0 ; i < m_allSTNodes.Length ; i++ )
				{
					Color col = m_allSTNodes[ i ].Color;
					col.a = m_fadeAlpha;
					m_allSTNodes[ i ].SetColor( col );
				}
			}

			if(ScreenType == eScreenType.Popup)
			{
				m_myTransform.localScale = Vector3.Lerp (m_myTransform.localScale, m_targetScale, Time.deltaTime * 20f);
				
				if(Mathf.Abs ((m_myTransform.localScale - m_midScale).magnitude) <= 0.01f) {
					m_targetScale = Vector3.one;
				}
			}
        }
    }
	
	public virtual void GetAllHandler()
	{
	}
    public virtual void ShowScreen(bool immidiate = false)
    {
		if( immidiate )
		{
			m_fadeAlpha = 1.0f;
			// A pending fade-out would otherwise fade the popup away again.
			m_fadeOut = false;
			// As in the hide path, children are set only once Start has gathered them.
			if ( m_allSRNodes != null )
			{
				for( int i = 0 ; i < m_allSRNodes.Length ; i++ )
				{
					Color col = m_allSRNodes[ i ].Color;
					col.a = m_fadeAlpha;
					m_allSRNodes[ i ].SetColor( col );
				}
			}

			if ( m_allSTNodes != null )
			{
				for( int i = 0 ; i < m_allSTNodes.Length ; i++ )
				{
					Color col = m_allSTNodes[ i ].Color;
					col.a = m_fadeAlpha;
					m_allSTNodes[ i ].SetColor( col );
				}
			}
		}
		else
		{
			m_fadeIn = true;
			m_fadeOut = false;
			
			if(ScreenType == eScreenType.Popup)
			{
				// Scale is reset to the small start size so every animated show begins its bounce
				// from 0.95.
				m_myTransform.localScale = m_startScale;
				m_targetScale = m_midScale;
			}
		}
		
		gameObject.SetActive (true);
    }
	
	public virtual void HideScreen(bool immidiate = false)
	{
		if( immidiate )
		{
			// An immediate hide sets every child's alpha to 0 and deactivates at once, with no
			// scale animation.
			m_fadeAlpha = 0.0f;
			
			if ( m_allSRNodes != null )
			{
				for( int i = 0 ; i < m_allSRNodes.Length ; i++ )
				{
					Color col = m_allSRNodes[ i ].Color;
					col.a = m_fadeAlpha;
					m_allSRNodes[ i ].SetColor( col );
				}
			}
			
			if ( m_allSTNodes != null )
			{
				for( int i = 0 ; i < m_allSTNodes.Length ; i++ )
				{
					Color col = m_allSTNodes[ i ].Color;
					col.a = m_fadeAlpha;
					m_allSTNodes[ i ].SetColor( col );
				}
			}
				
			gameObject.SetActive (false);
		}
		else
		{
			m_fadeOut = true;
			m_fadeIn = false;
			
			if(ScreenType == eScreenType.Popup)
			{
				// Hiding also aims at the overshoot, so the popup swells slightly while it fades
				// out.
				m_targetScale = m_midScale;
			}
		}
		
	}
    public virtual void UpdateScreen()
    {
    }

    public virtual string BackScreenName()
	{
		return string.Empty;
	}
}
