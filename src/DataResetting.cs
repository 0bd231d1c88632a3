/*
 * Builds its own list of PackageInfomation from TextAssets in the same line format as DataManager,
 * but the first line holds only the game-line count, with no pack type. Every line is parsed
 * through 모듬리스트생성 and Load. Assets sharing a package number are merged into one entry.
 */
using UnityEngine;
using System.IO;				// System.IO 네임스페이스 사용
using System.Collections.Generic;

public class DataResetting : MonoBehaviour
{
	private List<PackageInfomation> listPackageInfomation = new List<PackageInfomation>();
	// 파일 로드
	// 기존 resources 폴더에 저장된 파일을 읽고
	// 내부용 폴더에 있는 파일을 읽어 비교

	public TextAsset[] TextArr;
	public List<PackageInfomation> ListPackageInfomation_ { get { return listPackageInfomation; } }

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
		TextAsset LoadTextAsset = Resources.Load<TextAsset>(FileName);
		string[] SplitLine = LoadTextAsset.ToString().Split('\n');

		// The whole first line is parsed as one integer, so a first line with a second token makes
		// int.Parse throw.
		int nGameLineCount = int.Parse(SplitLine[0]);

		PackageInfomation pPackageInfo = null;
		if ( nGameLineCount > 0 )
		{
			// 게임정보
			string[] cutSemi = SplitLine[1].Split(';');
			string[] tmpCutSemi = cutSemi[0].Split(' ');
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

			pPackageInfo.모듬리스트생성();

			for(int i = 1; i < nGameLineCount+1; i++)
			{
				string[] Line1_2 = SplitLine[i].Split(';');
				string[] Line1_2_First = Line1_2[0].Split(' ');
				string[] Line1_2_Second = Line1_2[1].Split(' ');


				pPackageInfo.Load(ref Line1_2_First, ref Line1_2_Second);
			}
		}
	}
}
