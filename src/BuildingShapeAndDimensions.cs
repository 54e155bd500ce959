using System.Collections.Generic;
using UnityEngine;

/*
 * The building's shape and dimensions. It takes the dimensions of the size category when one is
 * selected, and increases ChangeIndex on each change so that the building's parts follow.
 * The building stands on the ground (y = 0), centred on x and z: width along x, length along z,
 * front end wall at -z, the high side of a single pitch roof at +x.
 */
[AddComponentMenu("PrivozaSmallBuildings/Building/BuildingShapeAndDimensions")]
public class BuildingShapeAndDimensions : MonoBehaviour
{
	public System.Action onParapetChange;
	public System.Action onPanelTypeChange;

	// Thicknesses (m)
	public float panelThickness = 0.04f;
	public float wallThickness = 0.1f;

	// Panel widths (m)
	public float roofPanelWidth = 1.0f;
	public float wallPanelWidth = 1.0f;

	// Height of the parapet above the top of the roof (m)
	public float parapetHeight = 0.3f;

	int m_iChangeIndex = 0;

	float m_fWidth;
	float m_fHeight;
	ERoofType m_eRoofType;
	int m_iRoofSlope;
	bool m_bParapet;
	// A loaded project's parapet, kept by the selection of its size category
	bool? m_bLoadedParapet;
	bool m_bRainWaterSystem = true;

	List<float> m_oSideWallBaySpacings = new List<float>();

	// By EEndWallType
	int[] m_oEndWallBaySpacingIndices = new int[2];

	// By EPanelGenre
	EPanelType[] m_oPanelTypes = new EPanelType[2];
	int[] m_oPanelThicknessIndices = new int[2];

	static BuildingShapeAndDimensions ms_oInstance;

	public static BuildingShapeAndDimensions Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	// Increased on each change of shape or dimensions
	public int ChangeIndex
	{
		get
		{
			return m_iChangeIndex;
		}
	}

	public float Width
	{
		get
		{
			return m_fWidth;
		}
		set
		{
			m_fWidth = value;
			NotifyChange();
		}
	}

	// The sum of the side wall bay spacings
	public float Length
	{
		get
		{
			float fLength = 0.0f;
			foreach (float fSpacing in m_oSideWallBaySpacings)
			{
				fLength += fSpacing;
			}
			return fLength;
		}
	}

	// Height of the eaves
	public float Height
	{
		get
		{
			return m_fHeight;
		}
		set
		{
			m_fHeight = value;
			NotifyChange();
		}
	}

	public ERoofType RoofType
	{
		get
		{
			return m_eRoofType;
		}
	}

	// Roof slope in percent
	public int RoofSlope
	{
		get
		{
			return m_iRoofSlope;
		}
		set
		{
			m_iRoofSlope = value;
			NotifyChange();
		}
	}

	// Roof slope as a ratio: 25 % gives 0.25
	public float RoofSlopePercent
	{
		get
		{
			return m_iRoofSlope / 100.0f;
		}
	}

	public float RoofAngleRad
	{
		get
		{
			return Mathf.Atan(RoofSlopePercent);
		}
	}

	// Height of the roof above the eaves: over half the width for a double pitch, the whole width for a single pitch
	public float RoofHeight
	{
		get
		{
			if (m_eRoofType == ERoofType.DoublePitch)
			{
				return m_fWidth * 0.5f * RoofSlopePercent;
			}
			return m_fWidth * RoofSlopePercent;
		}
	}

	public bool Parapet
	{
		get
		{
			return m_bParapet;
		}
		set
		{
			if (m_bParapet != value)
			{
				m_bParapet = value;
				NotifyChange();
				if (onParapetChange != null)
				{
					onParapetChange();
				}
			}
		}
	}

	// Top of the parapet walls, above the roof
	public float ParapetHeightFromBuildingBottom
	{
		get
		{
			return m_fHeight + RoofHeight + parapetHeight;
		}
	}

	public bool RainWaterSystem
	{
		get
		{
			return m_bRainWaterSystem;
		}
		set
		{
			m_bRainWaterSystem = value;
			NotifyChange();
		}
	}

	public float PanelThickness
	{
		get
		{
			return panelThickness;
		}
	}

	public float WallThickness
	{
		get
		{
			return wallThickness;
		}
	}

	public float RoofPanelWidth
	{
		get
		{
			return roofPanelWidth;
		}
	}

	public float WallPanelWidth
	{
		get
		{
			return wallPanelWidth;
		}
	}

	// Width, eave height, length
	public Vector3 BaseSize
	{
		get
		{
			return new Vector3(m_fWidth, m_fHeight, Length);
		}
	}

	// A distance along the roof's slope projected on the horizontal
	public float RoofSurfaceYToRoofHorizontalY
	{
		get
		{
			return Mathf.Cos(RoofAngleRad);
		}
	}

	/*
	 * The corners of the building:
	 * 0 to 3 on the ground: front left, back left, back right, front right;
	 * 4 to 7 above them at the eaves (6 and 7 on the high side of a single pitch roof);
	 * 8 and 9 at the middle of the front and back end walls: the ridge of a double pitch roof,
	 * the middle of the slope of a single pitch roof.
	 */
	public Vector3[] StructuralVertices
	{
		get
		{
			float fHalfWidth = m_fWidth * 0.5f;
			float fHalfLength = Length * 0.5f;
			float fRightEaveHeight = m_fHeight;
			float fMiddleHeight = m_fHeight + RoofHeight;
			if (m_eRoofType == ERoofType.SinglePitch)
			{
				fRightEaveHeight = m_fHeight + RoofHeight;
				fMiddleHeight = m_fHeight + RoofHeight * 0.5f;
			}

			return new Vector3[]
			{
				new Vector3(-fHalfWidth, 0.0f, -fHalfLength),
				new Vector3(-fHalfWidth, 0.0f, fHalfLength),
				new Vector3(fHalfWidth, 0.0f, fHalfLength),
				new Vector3(fHalfWidth, 0.0f, -fHalfLength),
				new Vector3(-fHalfWidth, m_fHeight, -fHalfLength),
				new Vector3(-fHalfWidth, m_fHeight, fHalfLength),
				new Vector3(fHalfWidth, fRightEaveHeight, fHalfLength),
				new Vector3(fHalfWidth, fRightEaveHeight, -fHalfLength),
				new Vector3(0.0f, fMiddleHeight, -fHalfLength),
				new Vector3(0.0f, fMiddleHeight, fHalfLength)
			};
		}
	}

	// Adds or removes inner bays of the default spacing, before the last bay
	public int SideWallBayCount
	{
		get
		{
			return m_oSideWallBaySpacings.Count;
		}
		set
		{
			float fDefaultSpacing = GetDefaultSideWallBaySpacing();
			while (m_oSideWallBaySpacings.Count < value)
			{
				m_oSideWallBaySpacings.Insert(Mathf.Max(0, m_oSideWallBaySpacings.Count - 1), fDefaultSpacing);
			}
			while (m_oSideWallBaySpacings.Count > value)
			{
				m_oSideWallBaySpacings.RemoveAt(Mathf.Max(0, m_oSideWallBaySpacings.Count - 2));
			}
			// The length stays within the size category: out of it, every bay takes its nearest limit
			// divided by the count, which the count's range keeps within the spacing range
			SizeCategoryParameters rParameters = SizeCategory.Instance.SelectedSizeCategoryParameters;
			float fLength = Length;
			float fClampedLength = Mathf.Clamp(fLength, rParameters.lengthMin, rParameters.lengthMax);
			if (fClampedLength != fLength)
			{
				for (int i = 0; i < m_oSideWallBaySpacings.Count; ++i)
				{
					m_oSideWallBaySpacings[i] = fClampedLength / m_oSideWallBaySpacings.Count;
				}
			}
			NotifyChange();
		}
	}

	public float GetSideWallBaySpacing(int a_iBayIndex)
	{
		return m_oSideWallBaySpacings[a_iBayIndex];
	}

	public void SetSideWallBaySpacing(int a_iBayIndex, float a_fSpacing)
	{
		m_oSideWallBaySpacings[a_iBayIndex] = a_fSpacing;
		NotifyChange();
	}

	// Index of the chosen spacing in the size category's end wall spacing list
	public int GetEndWallBaySpacingIndex(EEndWallType a_eEndWallType)
	{
		return m_oEndWallBaySpacingIndices[(int)a_eEndWallType];
	}

	public void SetEndWallBaySpacingIndex(EEndWallType a_eEndWallType, int a_iSpacingIndex)
	{
		m_oEndWallBaySpacingIndices[(int)a_eEndWallType] = a_iSpacingIndex;
		NotifyChange();
	}

	// The bay spacings across the front or back end wall, computed from the width if so chosen
	public List<float> GetEndWallBaySpacings(ESurface a_eSurface)
	{
		EEndWallType eEndWallType = (a_eSurface == ESurface.Back) ? EEndWallType.Back : EEndWallType.Front;
		EndWallBaySpacings rSpacings = Parameters_BaySpacing.Instance.GetEndWallBaySpacingsList()[GetEndWallBaySpacingIndex(eEndWallType)];
		rSpacings.Compute();
		return rSpacings.BaySpacings;
	}

	public EPanelType GetPanelType(EPanelGenre a_ePanelGenre)
	{
		return m_oPanelTypes[(int)a_ePanelGenre];
	}

	// A new type starts at its first thickness
	public void SetPanelType(EPanelGenre a_ePanelGenre, EPanelType a_ePanelType)
	{
		if (m_oPanelTypes[(int)a_ePanelGenre] != a_ePanelType)
		{
			m_oPanelTypes[(int)a_ePanelGenre] = a_ePanelType;
			m_oPanelThicknessIndices[(int)a_ePanelGenre] = 0;
			NotifyChange();
			if (onPanelTypeChange != null)
			{
				onPanelTypeChange();
			}
		}
	}

	// Index in the thickness list of the panel's type
	public int GetPanelThicknessIndex(EPanelGenre a_ePanelGenre)
	{
		return m_oPanelThicknessIndices[(int)a_ePanelGenre];
	}

	public void SetPanelThicknessIndex(EPanelGenre a_ePanelGenre, int a_iThicknessIndex)
	{
		m_oPanelThicknessIndices[(int)a_ePanelGenre] = a_iThicknessIndex;
	}

	// Selects a loaded project's size category with its parapet, so that the selection's other
	// listeners (the size category infos) read the project's roof type
	public void SelectSizeCategory(ESizeCategory a_eSizeCategory, bool a_bParapet)
	{
		m_bLoadedParapet = a_bParapet;
		SizeCategory.Instance._SelectSizeCategory(a_eSizeCategory);
		m_bLoadedParapet = null;
	}

	void Awake()
	{
		if (ms_oInstance == null)
		{
			ms_oInstance = this;
		}
		else
		{
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}

		SizeCategory.Instance.onSizeCategorySelection += OnSizeCategorySelection;
	}

	void OnDestroy()
	{
		if (SizeCategory.Instance != null)
		{
			SizeCategory.Instance.onSizeCategorySelection -= OnSizeCategorySelection;
		}
	}

	// Takes the selected category's dimensions, its roof and its default bays
	void OnSizeCategorySelection()
	{
		SizeCategoryParameters rParameters = SizeCategory.Instance.SelectedSizeCategoryParameters;

		m_fWidth = rParameters.DefaultWidth;
		m_fHeight = rParameters.DefaultHeight;
		m_eRoofType = rParameters.roofType;
		m_iRoofSlope = rParameters.roofSlopes[0];

		// The count of default bays whose length is the nearest to the middle of the category's lengths
		float fDefaultSpacing = GetDefaultSideWallBaySpacing();
		int iBayCount = Mathf.Max(1, Mathf.RoundToInt((rParameters.lengthMin + rParameters.lengthMax) * 0.5f / fDefaultSpacing));
		m_oSideWallBaySpacings.Clear();
		for (int i = 0; i < iBayCount; ++i)
		{
			m_oSideWallBaySpacings.Add(fDefaultSpacing);
		}

		m_oEndWallBaySpacingIndices[(int)EEndWallType.Front] = 0;
		m_oEndWallBaySpacingIndices[(int)EEndWallType.Back] = 0;

		NotifyChange();

		Parapet = m_bLoadedParapet ?? (rParameters.parapetType == EParapetType.WithParapet);
	}

	float GetDefaultSideWallBaySpacing()
	{
		return Parameters_BaySpacing.Instance.GetCategoryBayParameters(SizeCategory.Instance.SelectedSizeCategory).sideWallBaySpacings.defaultInnerBaySpacing;
	}

	void NotifyChange()
	{
		++m_iChangeIndex;
	}
}
