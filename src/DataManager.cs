/*
 * Loads game packages from TextAssets in Resources into PackageInfomation objects keyed by package
 * number. It then attaches localized names and lock settings, and keeps per-package completion
 * files, named by package number plus e.txt, in a Resources folder under the data path. Calls
 * depend on each other: 전부로드하기 builds the packages, 패키지세팅정보초기화 fills the lock table, 팩정보_로드하기
 * applies text and locks, and 저장데이터관련_초기화 creates missing save files and loads completion state.
 * During play 현재패키지세팅 selects curPackageInfo, and 완료데이터저장하기 marks the selected game complete and
 * rewrites that package's file.
 */
using UnityEngine;
using System.IO;				// System.IO 네임스페이스 사용
using System.Collections.Generic;

/// <summary>
/// One row of the lock table: package number, whether the package opens in sequence, and a lock
/// number passed to 패키지정보세팅.
/// </summary>
internal struct STPackage
{
	public int packNum;
	public bool bSequenceLock;
	public int lockNum;

	public STPackage( int nPackNum , bool bSequenceLock , int nLockNum )
	{
		this.packNum = nPackNum;
		this.bSequenceLock = bSequenceLock;
		this.lockNum = nLockNum;
	}
};

public class DataManager : MonoBehaviour
{
	private List<PackageInfomation> listPackageInfomation = new List<PackageInfomation>();
	private List<STPackage> listPackageSetInfo = new List<STPackage>();
	// 파일 로드
	// 기존 resources 폴더에 저장된 파일을 읽고
	// 내부용 폴더에 있는 파일을 읽어 비교
	private string basePath = string.Empty;			// 파일 세이브 위치
	private string folderPath = string.Empty;

	private PackageInfomation curPackageInfo;

	
	public TextAsset[] TextArr;
	public List<PackageInfomation> ListPackageInfomation_ { get { return listPackageInfomation; } }
	public PackageInfomation CurPackageInfo_ { get { return curPackageInfo; } }
	public string BasePath_ { get { return basePath; } }
	#region 수정된 매소드

	/// <summary>
	/// curPackageInfo changes only when the package exists; for a missing number it keeps the
	/// previous package and returns false.
	/// </summary>
	public bool 현재패키지세팅(int nCurPackageNum)
	{
		bool isresult = 패키지_존재확인( nCurPackageNum );
		if ( isresult )
			curPackageInfo = 패키지_정보반환( nCurPackageNum );
		
		return isresult;
	}

	public bool 패키지_존재확인(int nPackageNum)
	{
		return listPackageInfomation.Exists(x => x.PackageNum_ == nPackageNum);
	}

	public PackageInfomation 패키지_정보반환(int nPackageNum)
	{
		// Returns null when no package has the number.
		return listPackageInfomation.Find( x=> x.PackageNum_ == nPackageNum );
	}

	/// <summary>
	/// Each call appends eight rows, so calling it again adds duplicates. 팩정보_로드하기 reads this list
	/// by position.
	/// </summary>
	public void 패키지세팅정보초기화()
	{
		// 패키지 세팅 상황 ( 순차적으로 오픈해야되는);
		listPackageSetInfo.Add( new STPackage( 1, false, 0 ));
		listPackageSetInfo.Add( new STPackage( 2, false, 0 ));
		listPackageSetInfo.Add( new STPackage( 3, true, 0 ));
		listPackageSetInfo.Add( new STPackage( 4, true, 0 ));
		listPackageSetInfo.Add( new STPackage( 5, true, 0 ));
		listPackageSetInfo.Add( new STPackage( 6, true, 0 ));
		listPackageSetInfo.Add( new STPackage( 7, true, 0 ));
		listPackageSetInfo.Add( new STPackage( 8, true, 1 ));
	}

	public void 전부로드하기()
	{
		for ( int i = 0; i < TextArr.Length; i++ )
		{
			싱글용_fileLoad( TextArr[i].name );
		}
	}

	/// <summary>
	/// 데이터를 리로드한다
	/// </summary>
	public void 싱글용_fileLoad(string FileName)
	{
		// Asset format: the first line holds the game-line count and pack type separated by a
		// space, and each following line is two space-separated halves joined by ';'. A missing
		// asset leaves LoadTextAsset null, so ToString throws.
		TextAsset LoadTextAsset = Resources.Load<TextAsset>(FileName);
		string[] SplitLine = LoadTextAsset.ToString().Split('\n');

		string[] CutFirstSplitLine = SplitLine[0].Split(' ');
		int nGameLineCount = int.Parse(CutFirstSplitLine[0]);
		int nPackType = int.Parse(CutFirstSplitLine[1]);

		PackageInfomation pPackageInfo = null;
		if ( nGameLineCount > 0 )
		{
			// 게임정보
			string[] cutSemi = SplitLine[1].Split(';');
			string[] tmpCutSemi = cutSemi[0].Split(' ');
			// The package number is the first token of the first game line. An asset whose number
			// matches an already-loaded package adds to that package instead of creating a new
			// one.
			int tmpPackageNum = int.Parse(tmpCutSemi[0]);
			
			bool bExistPackage = listPackageInfomation.Exists( x=> x.PackageNum_ == tmpPackageNum);
			if ( bExistPackage )	// 존재하면
			{
				pPackageInfo = listPackageInfomation.Find( x=> x.PackageNum_ == tmpPackageNum );
			}
			else // 없으면 처음 그대로 생성
			{
				pPackageInfo = new PackageInfomation();
				pPackageInfo.PackageNum_ = tmpPackageNum;
				listPackageInfomation.Add( pPackageInfo );
			}

			pPackageInfo.nPackType_ = nPackType;

			// Type 0 uses 모듬리스트생성 and Load; any other type uses Load2 with a group index.
			if ( nPackType == 0 )
			{
				pPackageInfo.모듬리스트생성();

				// Reading up to SplitLine[nGameLineCount] requires at least count+1 lines in the file.
				for(int i = 1; i < nGameLineCount+1; i++)
				{
					string[] Line1_2 = SplitLine[i].Split(';');
					string[] Line1_2_First = Line1_2[0].Split(' ');
					string[] Line1_2_Second = Line1_2[1].Split(' ');
					
					pPackageInfo.Load(ref Line1_2_First, ref Line1_2_Second);
				}
			}
			else
			{	// 나머지 그룹은 30개 단위로 나눔

				int nCurListed = 0;
				for ( int i = 1 ; i < nGameLineCount+1 ; ++i )
				{
					int n = i-1;
					if ( n > 0 )
						nCurListed = n/30;
					else
						nCurListed = 0;

					string[] Line1_2 = SplitLine[ i ].Split( ';' );
					string[] Line1_2_First = Line1_2[0].Split( ' ' );
					string[] Line1_2_Second = Line1_2[1].Split( ' ' );
					
					pPackageInfo.Load2( ref nCurListed, ref Line1_2_First, ref Line1_2_Second );
				}
			}
		}
	}

	public void 팩정보_로드하기(SystemLanguage emSystemLang)
	{
		Dictionary<int, PackageInfo> dicPackageInfo = null;
		switch ( emSystemLang )
		{
			case SystemLanguage.English:
				dicPackageInfo = GameMgr.GetInstance().langDataInfoCS.DicEngPackageInfo_;
				break;

			case SystemLanguage.Korean:
				dicPackageInfo = GameMgr.GetInstance().langDataInfoCS.DicKorPackageInfo_;
				break;
		}
		
		// Any other language uses the English package text.
		if ( dicPackageInfo == null )
			dicPackageInfo = GameMgr.GetInstance().langDataInfoCS.DicEngPackageInfo_;
		
		bool bResult = false;
		// Lock data comes from listPackageSetInfo at the same index i, not by package number. Both
		// lists must therefore be in the same order, and listPackageSetInfo needs at least as many
		// entries. A package with no text entry gets neither text nor lock info.
		for ( int i = 0; i < listPackageInfomation.Count; i++ )
		{
			bResult = dicPackageInfo.ContainsKey( listPackageInfomation[ i ].PackageNum_ );
			if ( bResult )
			{
				PackageInfo tmpPackInfo = dicPackageInfo[ listPackageInfomation[ i ].PackageNum_ ];
				listPackageInfomation[ i ].팩언어정보세팅( tmpPackInfo.Name, tmpPackInfo.Explanation, tmpPackInfo.color );
				listPackageInfomation[ i ].패키지정보세팅( listPackageSetInfo[i].lockNum, listPackageSetInfo[i].bSequenceLock );
			}
		}
	}

	/// <summary>
	/// Reads a count line, then that many space-separated lines from persistentDataPath/Resources.
	/// ReadLine returns null past the end, so a count larger than the file makes Split throw.
	/// </summary>
	public void 싱글용_언어데이터_fileLoad(string FileName)
	{
		{	// 실물기에서는 외부 용량 문제때문에 resources 사용할 수 없음
			// persistentDataPath 에 저장된 파일을 경로로 읽음
			string sourcePath = Application.persistentDataPath + "/Resources/" + FileName + ".txt";

			using ( StreamReader read = new StreamReader( sourcePath ) )
			{
				int nLinecount = int.Parse( read.ReadLine() );
				for ( int i = 0; i < nLinecount; i++ )
				{
					string[] strSplit = read.ReadLine().Split( ' ' );
					LangDataInfo pLangDataInfo = new LangDataInfo();
				}
			}
		}
	}

	#endregion

	#region 완료데이터_파일입출력
	/// <summary>
	/// Makes two passes over TextArr: the first creates any missing save file, the second checks
	/// each file again and loads it, quitting if one is still missing. Asset names must parse as
	/// package numbers. The packages must already be loaded, because 파일생성 uses the package found by
	/// int.Parse of the name.
	/// </summary>
	public void 저장데이터관련_초기화()
	{
		경로초기화();
				
		bool result = 폴더존재확인();
		if ( result == false )
		{
			폴더생성();
		}
				
		result = 폴더존재확인();
		if ( result )
		{
			string strFileName = string.Empty;
			bool bFileExist = false;

			for ( int i = 0; i < TextArr.Length; i++ )
			{
				strFileName = TextArr[i].name;
				if ( strFileName != string.Empty )
				{
					bFileExist = 파일존재확인( strFileName );
					if ( bFileExist == false )
					{
						파일생성( strFileName );
					}
				}
			}

			for ( int i = 0; i < TextArr.Length; i++ )
			{
				strFileName = TextArr[ i ].name;
				if ( strFileName != string.Empty )
				{
					bFileExist = 파일존재확인( strFileName );
					if ( bFileExist == false )
					{
						// Application.Quit does nothing in the editor, so the return is what stops
						// further loading there.
						Application.Quit();
						return;
					}

					// 파일 정보 로드
					완료데이터_파일로드( strFileName );
				}
			}
		}
		else
		{
			Application.Quit();
		}
	}

	private void 완료데이터_파일로드(string fileName)
	{
		// The file is opened in every case, but its data is loaded only into a package that
		// exists.
		string sourcePath = folderPath + "/" + fileName + "e.txt";
		using ( StreamReader read = new StreamReader( sourcePath ) )
		{
			bool bExg = 패키지_존재확인( int.Parse( fileName ) );
			if ( bExg )
			{
				PackageInfomation tmpPackInfo1 = 패키지_정보반환( int.Parse( fileName ) );

				tmpPackInfo1.완료데이터_파일로드( read );
			}
		}
	}

	private void 경로초기화()
	{
		// Android uses persistentDataPath and other platforms use Application.dataPath, both with
		// a Resources subfolder.
		if ( Application.platform == RuntimePlatform.Android )
		{
			basePath = Application.persistentDataPath;
		}
		else
		{
			basePath = Application.dataPath;
		}
		
		folderPath = basePath + "/Resources";
	}

	public bool 폴더존재확인()
	{
		DirectoryInfo di = new DirectoryInfo( folderPath );
		return di.Exists;
	}

	public void 폴더생성()
	{
		DirectoryInfo di = new DirectoryInfo( folderPath );
		di.Create();
	}

	public bool 파일존재확인(string fileName)
	{
		string filePath = folderPath + "/" + fileName + "e.txt";

		if ( File.Exists( filePath ) )
			return true;
		
		return false;
	}

	/// <summary>
	/// Overwrites any existing file: the stage count on the first line, then the package's initial
	/// data.
	/// </summary>
	public void 파일생성(string fileName)
	{
		string filePath = folderPath + "/" + fileName + "e.txt";
		using ( StreamWriter write = new StreamWriter( filePath ) )
		{

			{	
				PackageInfomation tmpPackInfo1 = 패키지_정보반환( int.Parse( fileName ) );
				write.WriteLine( tmpPackInfo1.listStageInfomation_.Count.ToString() );
				tmpPackInfo1.초기화데이터저장하기( write );
			}
		}
	}

	/// <summary>
	/// Returns without writing if there is no current package, or if the selected stage or game is
	/// missing. Otherwise it sets the completion flag, rewrites the whole package file and
	/// recomputes that package's locks.
	/// </summary>
	public void 완료데이터저장하기()
	{
		if ( curPackageInfo == null )
			return;
		
		bool bResult = curPackageInfo.스테이지정보_존재확인2( GameMgr.GetInstance().SelectedStageNum_ );
		if ( bResult == false )
			return;

		StageInfomation pStageInfo = curPackageInfo.스테이지정보_정보반환2( GameMgr.GetInstance().SelectedStageNum_ );
		bool bExg = pStageInfo.게임정보_존재확인( GameMgr.GetInstance().SelectedGameNum_ );
		if ( bExg == false )
			return;

		GameInfo pGameInfo = pStageInfo.게임정보_정보반환( GameMgr.GetInstance().SelectedGameNum_ );
		pGameInfo.IsComplete_ = true;
		

		string filePath = folderPath+"/"+curPackageInfo.PackageNum_.ToString()+"e.txt";
		using ( StreamWriter writer = new StreamWriter( filePath ) )
		{
			writer.WriteLine( curPackageInfo.listStageInfomation_.Count.ToString() );
			curPackageInfo.데이터저장하기( writer );
		}

		curPackageInfo.락정보세팅();
	}

	/// <summary>
	/// rGameInfo is assigned only when the result is true; on false it keeps the caller's value.
	/// </summary>
	public bool 존재확인체크_및_게임정보반환( int stageNum, int gameNum, ref GameInfo rGameInfo )
	{
		bool Exg = false;
		if ( curPackageInfo != null )
			Exg = curPackageInfo.스테이지정보_존재확인2( stageNum );
		else
			return false;

		if ( Exg )
		{
			StageInfomation pStageInfo = curPackageInfo.스테이지정보_정보반환2( stageNum );
			Exg = pStageInfo.게임정보_존재확인( gameNum );

			if ( Exg )
				rGameInfo = pStageInfo.게임정보_정보반환( gameNum );

			return Exg;
		}

		return false;
	}

	/// <summary>
	/// Recomputes locks for every loaded package.
	/// </summary>
	public void 락정보세팅()
	{
		for ( int i = 0; i < listPackageInfomation.Count; ++i )
		{
			listPackageInfomation[i].락정보세팅();
		}
	}
	#endregion
}
