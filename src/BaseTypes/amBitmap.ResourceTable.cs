/*
 * Holds the static resource table for amBitmap: a default display mode, the current mode copied
 * from it, one long array of amResourceBitmap entries, and an RGB color constant. Each array entry
 * is built either from one resource number or from a list of amResource pairs that tie a resource
 * number to an amResourceMode, such as a Day or Night variant of a screen size. For example, the
 * entry built from 1004 maps Day320X240 to 1004, Day320X240Speego to 3601 and Day480x272 to 1601.
 * All members are static, so every amBitmap instance shares the table and the current mode.
 */
using System;

using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public partial class amBitmap : IDisposable
    {
        #region static member

        /// <summary>
        /// 리소스의 출력 Mode 리소스 
        /// </summary>
        private static amBitmap.amResourceMode DEFAULT_RESOURCE_MODE = amResourceMode.Day320X240;
        /// <summary>
        /// Static field initializers run in the order they are written, so this line reads
        /// DEFAULT_RESOURCE_MODE after it has been set and starts as Day320X240. If this
        /// declaration were moved above DEFAULT_RESOURCE_MODE, it would read the enum's zero value
        /// instead. Because the field is static, changing it affects every amBitmap at once.
        /// </summary>
        private static amBitmap.amResourceMode m_ResourceMode = DEFAULT_RESOURCE_MODE;

        /// <summary>
        /// Built once, when the type's static fields are initialized, after the two mode fields
        /// above. Entries built from a bare number (464, 130 to 138, 233 to 248, 446, 1147, 1417 to
        /// 1419, 1558) carry no per-mode list. The other entries list only the modes they supply,
        /// in no fixed mode order, and many leave out whole screen sizes or all Night modes. One
        /// number can serve several modes in a single entry, as 1091 does for Day320X240,
        /// Day480x272 and Day800X480. The same pairs can also recur in separate entries: 1102, 3658
        /// and 1654 appear under several comments, and 1237 to 1246 appear twice. Editing a shared
        /// number therefore touches each entry that repeats it.
        /// </summary>
        private static amBitmap.amResourceBitmap[] m_ResourceBitmap =
           new amBitmap.amResourceBitmap[]{
               // 사이즈 바 이미지
               new amResourceBitmap(464),
               // 심볼 이미지
               new amResourceBitmap(130),
               new amResourceBitmap(131),
               new amResourceBitmap(132),
               new amResourceBitmap(133),
               new amResourceBitmap(134),
               new amResourceBitmap(135),
               new amResourceBitmap(136),
               new amResourceBitmap(137),
               new amResourceBitmap(138),
               new amResourceBitmap(233),
               new amResourceBitmap(234),
               new amResourceBitmap(235),
               new amResourceBitmap(236),
               new amResourceBitmap(237),
               new amResourceBitmap(238),
               new amResourceBitmap(239),
               new amResourceBitmap(240),
               new amResourceBitmap(241),
               new amResourceBitmap(242),
               new amResourceBitmap(243),
               new amResourceBitmap(244),
               new amResourceBitmap(245),
               new amResourceBitmap(246),
               new amResourceBitmap(247),
               new amResourceBitmap(248),
               new amResourceBitmap(446),
               new amResourceBitmap(
                     new amResource(1004, amResourceMode.Day320X240),
                     new amResource(3601, amResourceMode.Day320X240Speego),
                     new amResource(6004, amResourceMode.Day240X320),
                     new amResource(11004, amResourceMode.Day240X240),
                     new amResource(1601, amResourceMode.Day480x272)),
               // 입력 버튼바 구분선
               new amResourceBitmap(
                     new amResource(1005, amResourceMode.Day320X240),
                     new amResource(3602, amResourceMode.Day320X240Speego),
                     new amResource(6005, amResourceMode.Day240X320),
                     new amResource(11005, amResourceMode.Day240X240),
                     new amResource(1602, amResourceMode.Day480x272)),
               // 버튼바 백그라운드 렌더 테스트용
               new amResourceBitmap(
                     new amResource(1006, amResourceMode.Day320X240),
                     new amResource(3603, amResourceMode.Day320X240Speego),
                     new amResource(11006, amResourceMode.Day240X240),
                     new amResource(1603, amResourceMode.Day480x272)),
               // 버튼 얼라이브 테스트용
               new amResourceBitmap(
                     new amResource(1007, amResourceMode.Day320X240),
                     new amResource(3610, amResourceMode.Day320X240Speego),
                     new amResource(1610, amResourceMode.Day480x272)),
               // 버튼 다운 테스트용
               new amResourceBitmap(
                     new amResource(1008, amResourceMode.Day320X240),
                     new amResource(3611, amResourceMode.Day320X240Speego),
                     new amResource(1611, amResourceMode.Day480x272)),
               // 입력 버튼바 활성화 화살표
               new amResourceBitmap(
                     new amResource(1025, amResourceMode.Day320X240),
                     new amResource(3604, amResourceMode.Day320X240Speego),
                     new amResource(1034, amResourceMode.Day240X240),
                     new amResource(1604, amResourceMode.Day480x272)),
               // 입력 버튼바 비활성화 화살표
               new amResourceBitmap(
                     new amResource(1026, amResourceMode.Day320X240),
                     new amResource(3605, amResourceMode.Day320X240Speego),
                     new amResource(1035, amResourceMode.Day240X240),
                     new amResource(1605, amResourceMode.Day480x272)),
               // 설정 버튼바 활성화 화살표
               new amResourceBitmap(
                     new amResource(1027, amResourceMode.Day320X240),
                     new amResource(3606, amResourceMode.Day320X240Speego),
                     new amResource(1036, amResourceMode.Day240X240),
                     new amResource(1606, amResourceMode.Day480x272)),
               // 설정 버튼바 비활성화 화살표
               new amResourceBitmap(
                     new amResource(1028, amResourceMode.Day320X240),
                     new amResource(3607, amResourceMode.Day320X240Speego),
                     new amResource(1046, amResourceMode.Day240X240),
                     new amResource(1607, amResourceMode.Day480x272)),
               // 화면디스플레이 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1029, amResourceMode.Day320X240),
                     new amResource(3608, amResourceMode.Day320X240Speego),
                     new amResource(1047, amResourceMode.Day240X240),
                     new amResource(1608, amResourceMode.Day480x272)),
               // 차량모드 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1030, amResourceMode.Day320X240),
                     new amResource(3609, amResourceMode.Day320X240Speego),
                     new amResource(1048, amResourceMode.Day240X240),
                     new amResource(1609, amResourceMode.Day480x272)),
               // 탐방셜행 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1031, amResourceMode.Day320X240),
                     new amResource(3612, amResourceMode.Day320X240Speego),
                     new amResource(6031, amResourceMode.Day240X320),
                     new amResource(1612, amResourceMode.Day480x272)),
               // 실측 범례 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1032, amResourceMode.Day320X240),
                     new amResource(3613, amResourceMode.Day320X240Speego),
                     new amResource(6032, amResourceMode.Day240X320),
                     new amResource(1613, amResourceMode.Day480x272)),
               // 교통정보사용 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1033, amResourceMode.Day320X240),
                     new amResource(3614, amResourceMode.Day320X240Speego),
                     new amResource(6033, amResourceMode.Day240X320),
                     new amResource(1614, amResourceMode.Day480x272)),
               // 메인 버튼바1 - 뒤로가기 버튼 활성화 
               new amResourceBitmap(
                     new amResource(1034, amResourceMode.Day320X240),
                     new amResource(3615, amResourceMode.Day320X240Speego),
                     new amResource(1604, amResourceMode.Day480x272)),
               // 메인 버튼바2 - 다음으로 버튼 활성화
               new amResourceBitmap(
                     new amResource(1035, amResourceMode.Day320X240),
                     new amResource(3616, amResourceMode.Day320X240Speego),
                     new amResource(1605, amResourceMode.Day480x272)),
               // 메인 버튼바3 - 설정 버튼 활성화 
               new amResourceBitmap(
                     new amResource(1036, amResourceMode.Day320X240),
                     new amResource(3617, amResourceMode.Day320X240Speego),
                     new amResource(1606, amResourceMode.Day480x272)),
               // 메인 버튼바4 - 설정 저장 버튼 활성화 
               new amResourceBitmap(
                     new amResource(1037, amResourceMode.Day320X240),
                     new amResource(3618, amResourceMode.Day320X240Speego),
                     new amResource(1618, amResourceMode.Day480x272)),
               // 메인 버튼바5 - 확인 버튼 활성화 
               new amResourceBitmap(
                     new amResource(1038, amResourceMode.Day320X240),
                     new amResource(3619, amResourceMode.Day320X240Speego),
                     new amResource(1619, amResourceMode.Day480x272)),
               // 메인 버튼바6 - 닫기 버튼 활성화
               new amResourceBitmap(
                     new amResource(1039, amResourceMode.Day320X240),
                     new amResource(3620, amResourceMode.Day320X240Speego),
                     new amResource(1620, amResourceMode.Day480x272)),
               // 메인 버튼바7 - 목록보기 버튼 활성화
               new amResourceBitmap(
                     new amResource(1040, amResourceMode.Day320X240),
                     new amResource(3621, amResourceMode.Day320X240Speego),
                     new amResource(1621, amResourceMode.Day480x272)),
               // 메인 버튼바8 - 특화객체선택 버튼 활성화
               new amResourceBitmap(
                     new amResource(1041, amResourceMode.Day320X240),
                     new amResource(3622, amResourceMode.Day320X240Speego),
                     new amResource(1622, amResourceMode.Day480x272)),
               // 메인 버튼바9 - 전체선택/전체해제 버튼 활성화
               new amResourceBitmap(
                     new amResource(1042, amResourceMode.Day320X240),
                     new amResource(3623, amResourceMode.Day320X240Speego),
                     new amResource(1623, amResourceMode.Day480x272)),
               // 메인 버튼바10 - 초기값으로 버튼 활성화
               new amResourceBitmap(
                     new amResource(1043, amResourceMode.Day320X240),
                     new amResource(3624, amResourceMode.Day320X240Speego),
                     new amResource(6043, amResourceMode.Day240X320),
                     new amResource(1624, amResourceMode.Day480x272)),
               // 메인 버튼바11 - 시스템버저 저장 버튼 활성화
               new amResourceBitmap(
                     new amResource(1044, amResourceMode.Day320X240),
                     new amResource(3625, amResourceMode.Day320X240Speego),
                     new amResource(6044, amResourceMode.Day240X320),
                     new amResource(1625, amResourceMode.Day480x272)),
               // 추적모드
               new amResourceBitmap(
                     new amResource(1045, amResourceMode.Day320X240),
                     new amResource(3626, amResourceMode.Day320X240Speego),
                     new amResource(6045, amResourceMode.Day240X320),
                     new amResource(1626, amResourceMode.Day480x272)),
               //  긴급상황 - 비입력 버튼바에 출력 이미지. 활성화화살표1 눌렀을때 보이는 이미지
               new amResourceBitmap(
                     new amResource(1046, amResourceMode.Day320X240),
                     new amResource(3627, amResourceMode.Day320X240Speego),
                     new amResource(1607, amResourceMode.Day480x272)),
               //  길안내 - 비입력 버튼바에 출력 이미지. 활성화화살표2 눌렀을때 보이는 이미지
               new amResourceBitmap(
                     new amResource(1047, amResourceMode.Day320X240),
                     new amResource(3628, amResourceMode.Day320X240Speego),
                     new amResource(1608, amResourceMode.Day480x272)),
               //  설정 - 비입력 버튼바에 출력 이미지. 활성화화살표3 눌렀을때 보이는 이미지  (문자) 
               new amResourceBitmap(
                     new amResource(1048, amResourceMode.Day320X240),
                     new amResource(3629, amResourceMode.Day320X240Speego),
                     new amResource(1609, amResourceMode.Day480x272)),
               // 길안내 화살표 이미지
               new amResourceBitmap(
                     new amResource(1054, amResourceMode.Day320X240),
                     new amResource(1054, amResourceMode.Day480x272)),
               // 탐색새로검색/다시입력 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1064, amResourceMode.Day320X240),
                     new amResource(3630, amResourceMode.Day320X240Speego),
                     new amResource(6064, amResourceMode.Day240X320),
                     new amResource(11064, amResourceMode.Day240X240),
                     new amResource(1630, amResourceMode.Day480x272)),
               // 행정경계 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1065, amResourceMode.Day320X240),
                     new amResource(3631, amResourceMode.Day320X240Speego),
                     new amResource(6065, amResourceMode.Day240X320),
                     new amResource(11065, amResourceMode.Day240X240),
                     new amResource(1631, amResourceMode.Day480x272)),
               // 소표인별 주소안내 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1066, amResourceMode.Day320X240),
                     new amResource(3632, amResourceMode.Day320X240Speego),
                     new amResource(6066, amResourceMode.Day240X320),
                     new amResource(11066, amResourceMode.Day240X240),
                     new amResource(1632, amResourceMode.Day480x272)),
               // 속도값 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1067, amResourceMode.Day320X240),
                     new amResource(3633, amResourceMode.Day320X240Speego),
                     new amResource(1633, amResourceMode.Day480x272)),
               // 퍼센트 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1068, amResourceMode.Day320X240),
                     new amResource(3634, amResourceMode.Day320X240Speego),
                     new amResource(1634, amResourceMode.Day480x272)),
               // 밝기조절 스크롤 바 도우 이미지 이미지
               new amResourceBitmap(
                     new amResource(1069, amResourceMode.Day320X240),
                     new amResource(3635, amResourceMode.Day320X240Speego),
                     new amResource(1635, amResourceMode.Day480x272)),
               // 대비조절 스크롤 바 도우 이미지 이미지
               new amResourceBitmap(
                     new amResource(1070, amResourceMode.Day320X240),
                     new amResource(3636, amResourceMode.Day320X240Speego),
                     new amResource(1636, amResourceMode.Day480x272)),
               // 토출출력 스크롤 바 도우 이미지 이미지
               new amResourceBitmap(
                     new amResource(1071, amResourceMode.Day320X240),
                     new amResource(3637, amResourceMode.Day320X240Speego),
                     new amResource(1637, amResourceMode.Day480x272)),
               // 설정값초기화/다시입력 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1072, amResourceMode.Day320X240),
                     new amResource(3638, amResourceMode.Day320X240Speego),
                     new amResource(1638, amResourceMode.Day480x272)),               
               // 건물자동갱신 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1073, amResourceMode.Day320X240),
                     new amResource(3639, amResourceMode.Day320X240Speego),
                     new amResource(1639, amResourceMode.Day480x272)),
               // 최신정보 갱신 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1074, amResourceMode.Day320X240),
                     new amResource(3640, amResourceMode.Day320X240Speego),
                     new amResource(1640, amResourceMode.Day480x272)),
               // 지도경계 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1075, amResourceMode.Day320X240),
                     new amResource(3641, amResourceMode.Day320X240Speego),
                     new amResource(1641, amResourceMode.Day480x272)),
               // 실시간 돌발정보 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1076, amResourceMode.Day320X240),
                     new amResource(3642, amResourceMode.Day320X240Speego),
                     new amResource(1642, amResourceMode.Day480x272)),
               // 인근 교통소통정보 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1077, amResourceMode.Day320X240),
                     new amResource(3643, amResourceMode.Day320X240Speego),
                     new amResource(1643, amResourceMode.Day480x272)),
               // 도로 교통소통정보 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1078, amResourceMode.Day320X240),
                     new amResource(3644, amResourceMode.Day320X240Speego),
                     new amResource(1644, amResourceMode.Day480x272)),
               // 소통정보 제공 서비스 사용 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1079, amResourceMode.Day320X240),
                     new amResource(3645, amResourceMode.Day320X240Speego),
                     new amResource(1645, amResourceMode.Day480x272)),
               // 목적지 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1080, amResourceMode.Day320X240),
                     new amResource(3646, amResourceMode.Day320X240Speego),
                     new amResource(1646, amResourceMode.Day480x272)),
               // 경유지 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1081, amResourceMode.Day320X240),
                     new amResource(3647, amResourceMode.Day320X240Speego),
                     new amResource(1647, amResourceMode.Day480x272)),
               // 경유지 추가 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1082, amResourceMode.Day320X240),
                     new amResource(3648, amResourceMode.Day320X240Speego),
                     new amResource(1648, amResourceMode.Day480x272)),
               // 경유지 삭제 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1083, amResourceMode.Day320X240),
                     new amResource(3649, amResourceMode.Day320X240Speego),
                     new amResource(1649, amResourceMode.Day480x272)),
               // 우선조건 변경 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1084, amResourceMode.Day320X240),
                     new amResource(3650, amResourceMode.Day320X240Speego),
                     new amResource(1650, amResourceMode.Day480x272)),
               // 경로 개선 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1085, amResourceMode.Day320X240),
                     new amResource(3651, amResourceMode.Day320X240Speego),
                     new amResource(1651, amResourceMode.Day480x272)),
               // 길안내 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1086, amResourceMode.Day320X240),
                     new amResource(3652, amResourceMode.Day320X240Speego),
                     new amResource(1652, amResourceMode.Day480x272)),
               // 약도길안내 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1087, amResourceMode.Day320X240),
                     new amResource(3653, amResourceMode.Day320X240Speego),
                     new amResource(1653, amResourceMode.Day480x272)),
               // 출발안내버튼
               new amResourceBitmap(
                     new amResource(1089, amResourceMode.Day320X240),
                     new amResource(3654, amResourceMode.Day320X240Speego),
                     new amResource(3089, amResourceMode.Night320X240),
                     new amResource(4000, amResourceMode.Night320X240Speego),               
                     new amResource(1798, amResourceMode.Day480x272),
                     new amResource(1900, amResourceMode.Night480x272)),
               // 경로다시탐색버튼
               new amResourceBitmap(
                     new amResource(1090, amResourceMode.Day320X240),
                     new amResource(3655, amResourceMode.Day320X240Speego),
                     new amResource(3090, amResourceMode.Night320X240),
                     new amResource(4001, amResourceMode.Night320X240Speego),
                     new amResource(1799, amResourceMode.Day480x272),
                     new amResource(1901, amResourceMode.Night480x272)),
               // 경로 다시 탐색
               new amResourceBitmap(
                     new amResource(1091, amResourceMode.Day320X240),
                     new amResource(1091, amResourceMode.Day480x272),
                     new amResource(1091, amResourceMode.Day800X480)),
               // 길안내 - 버튼바 축소된 버튼 바도우 이미지
               new amResourceBitmap(
                       new amResource(1092, amResourceMode.Day320X240),
                       new amResource(1092, amResourceMode.Day480x272),
                       new amResource(1092, amResourceMode.Day800X480)),
               // 설정 - 버튼바 축소된 버튼 바도우 이미지
               new amResourceBitmap(
                       new amResource(1093, amResourceMode.Day320X240),
                       new amResource(1093, amResourceMode.Day480x272),
                       new amResource(1093, amResourceMode.Day800X480)),
               // VP-좌 (320) = 맵뷰모드변경 - 윗쪽 
               new amResourceBitmap(
                       new amResource(1094, amResourceMode.Day320X240),
                       new amResource(1094, amResourceMode.Day480x272),
                       new amResource(1094, amResourceMode.Day800X480)),
               // VF-좌 (320) = 맵뷰모드변경 - 아래쪽
               new amResourceBitmap(
                       new amResource(1095, amResourceMode.Day320X240),
                       new amResource(1095, amResourceMode.Day480x272),
                       new amResource(1095, amResourceMode.Day800X480)),
               // HP-하 (320) = 맵뷰모드변경 - 오른쪽
               new amResourceBitmap(
                       new amResource(1096, amResourceMode.Day320X240),
                       new amResource(1096, amResourceMode.Day480x272),
                       new amResource(1096, amResourceMode.Day800X480)),               
               // HP-상 (320) = 맵뷰모드변경 - 왼쪽
               new amResourceBitmap(
                       new amResource(1097, amResourceMode.Day320X240),
                       new amResource(1097, amResourceMode.Day480x272),
                       new amResource(1097, amResourceMode.Day800X480)),
               // VP-우 (320) = 맵뷰모드변경 - 아래
               new amResourceBitmap(
                       new amResource(1098, amResourceMode.Day320X240),
                       new amResource(1098, amResourceMode.Day480x272),
                       new amResource(1098, amResourceMode.Day800X480)),
               // VF-우 (320) = 맵뷰모드변경 - 위
               new amResourceBitmap(
                       new amResource(1099, amResourceMode.Day320X240),
                       new amResource(1099, amResourceMode.Day480x272),
                       new amResource(1099, amResourceMode.Day800X480)),
               // 탐색 바도우 모드 이미지
               new amResourceBitmap(
                       new amResource(1100, amResourceMode.Day320X240),
                       new amResource(1100, amResourceMode.Day480x272),
                       new amResource(1100, amResourceMode.Day800X480)),
               //마커디자인 변경 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1814, amResourceMode.Day480x272),
                     new amResource(1928, amResourceMode.Night480x272)),
               //FULL뷰 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1815, amResourceMode.Day480x272),
                     new amResource(1929, amResourceMode.Night480x272)),
               //수치지도 표기 변경 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1816, amResourceMode.Day480x272),
                     new amResource(1930, amResourceMode.Night480x272)),
               //건물명 표기 변경 버튼 바도우 모드 이미지
               new amResourceBitmap(
                     new amResource(1817, amResourceMode.Day480x272),
                     new amResource(1931, amResourceMode.Night480x272)),
               // 차량이동- 가버튼바
               new amResourceBitmap(
                     new amResource(1102, amResourceMode.Day320X240),
                     new amResource(3658, amResourceMode.Day320X240Speego),
                     new amResource(1654, amResourceMode.Day480x272)),
               // 차량이동- 나버튼바
               new amResourceBitmap(
                     new amResource(1103, amResourceMode.Day320X240),
                     new amResource(3659, amResourceMode.Day320X240Speego),
                     new amResource(1655, amResourceMode.Day480x272)),
               // 도보이동- 가버튼바
               new amResourceBitmap(
                     new amResource(1104, amResourceMode.Day320X240),
                     new amResource(3660, amResourceMode.Day320X240Speego),
                     new amResource(1656, amResourceMode.Day480x272)),
               // 도보이동- 나버튼바
               new amResourceBitmap(
                     new amResource(1105, amResourceMode.Day320X240),
                     new amResource(3661, amResourceMode.Day320X240Speego),
                     new amResource(1657, amResourceMode.Day480x272)),
               // 차량이동- 가버튼바 선택
               new amResourceBitmap(
                     new amResource(1121, amResourceMode.Day320X240),
                     new amResource(1121, amResourceMode.Day480x272)),
               // 도보이동- 나버튼바 선택
               new amResourceBitmap(
                     new amResource(1122, amResourceMode.Day320X240),
                     new amResource(1122, amResourceMode.Day480x272)),
               // 도보의 종류, 이벤트 보류  창부분
               new amResourceBitmap(
                     new amResource(1123, amResourceMode.Day320X240),
                     new amResource(1123, amResourceMode.Day480x272)),
               // 위치정보 설정 - 가버튼바/포커스
               new amResourceBitmap(
                     new amResource(1124, amResourceMode.Day320X240),
                     new amResource(3665, amResourceMode.Day320X240Speego),
                     new amResource(1658, amResourceMode.Day480x272)),
               // 위치정보 설정 - 다한번해보기버튼/포커스
               new amResourceBitmap(
                     new amResource(1125, amResourceMode.Day320X240),
                     new amResource(3666, amResourceMode.Day320X240Speego),
                     new amResource(1659, amResourceMode.Day480x272)),
               // 차량길안내 설정 - 가버튼바/포커스
               new amResourceBitmap(
                     new amResource(1126, amResourceMode.Day320X240),
                     new amResource(3667, amResourceMode.Day320X240Speego),
                     new amResource(1660, amResourceMode.Day480x272)),
               // 도보길안내 설정 - 나버튼바/포커스
               new amResourceBitmap(
                     new amResource(1127, amResourceMode.Day320X240),
                     new amResource(3668, amResourceMode.Day320X240Speego),
                     new amResource(1661, amResourceMode.Day480x272)),
               // 차량안전 - 가버튼바/포커스
               new amResourceBitmap(
                     new amResource(1128, amResourceMode.Day320X240),
                     new amResource(3669, amResourceMode.Day320X240Speego),
                     new amResource(1662, amResourceMode.Day480x272)),
               // 차량연비 - 나버튼바/포커스
               new amResourceBitmap(
                     new amResource(1129, amResourceMode.Day320X240),
                     new amResource(3670, amResourceMode.Day320X240Speego),
                     new amResource(1663, amResourceMode.Day480x272)),
               // 시스템 버저 - 가버튼바/포커스
               new amResourceBitmap(
                     new amResource(1130, amResourceMode.Day320X240),
                     new amResource(3671, amResourceMode.Day320X240Speego),
                     new amResource(6130, amResourceMode.Day240X320),
                     new amResource(1664, amResourceMode.Day480x272)),
               // 시스템 버저 - 나버튼바/포커스
               new amResourceBitmap(
                     new amResource(1131, amResourceMode.Day320X240),
                     new amResource(3672, amResourceMode.Day320X240Speego),
                     new amResource(6131, amResourceMode.Day240X320),
                     new amResource(1665, amResourceMode.Day480x272)),
               // 서버 - 가버튼바/포커스
               new amResourceBitmap(
                     new amResource(1132, amResourceMode.Day320X240),
                     new amResource(3673, amResourceMode.Day320X240Speego),
                     new amResource(1666, amResourceMode.Day480x272)),
               // 콘솔보기 - 나버튼바/포커스
               new amResourceBitmap(
                     new amResource(1133, amResourceMode.Day320X240),
                     new amResource(3674, amResourceMode.Day320X240Speego),
                     new amResource(1667, amResourceMode.Day480x272)),
               // 화면표시방식 - 다버튼바/포커스
               new amResourceBitmap(
                     new amResource(1134, amResourceMode.Day320X240),
                     new amResource(3675, amResourceMode.Day320X240Speego),
                     new amResource(1668, amResourceMode.Day480x272)),
               // 기본 설정 - 가버튼바
               new amResourceBitmap(
                     new amResource(1141, amResourceMode.Day320X240),
                     new amResource(3676, amResourceMode.Day320X240Speego)),
               // 고급 설정 - 나버튼바
               new amResourceBitmap(
                     new amResource(1142, amResourceMode.Day320X240),
                     new amResource(3677, amResourceMode.Day320X240Speego)),
               // 도움말 - 다버튼바
               new amResourceBitmap(
                     new amResource(1143, amResourceMode.Day320X240),
                     new amResource(3678, amResourceMode.Day320X240Speego)),
               // VMT값 설정 비활성화 - 나버튼바.
               new amResourceBitmap(
                     new amResource(1145, amResourceMode.Day320X240),
                     new amResource(3680, amResourceMode.Day320X240Speego),
                     new amResource(11145,amResourceMode.Day240X240)),
               // VMT값 설정 활성화 - 나버튼바.
               new amResourceBitmap(
                     new amResource(1146, amResourceMode.Day320X240),
                     new amResource(3681, amResourceMode.Day320X240Speego),
                     new amResource(11146,amResourceMode.Day240X240)),
               // 긴급상황  화면 버튼바
               new amResourceBitmap(
                     new amResource(1088, amResourceMode.Day320X240),
                     new amResource(1088, amResourceMode.Day480x272)),
               // 길안내버튼바
               new amResourceBitmap(
                     new amResource(1101, amResourceMode.Day320X240),
                     new amResource(1101, amResourceMode.Day480x272)),
               // 화살표 - '시스템 버저' 우측 확인버튼에 들어갈 이미지
               new amResourceBitmap(1147),
               // 가버튼바  - 마지막 활성화된 1,2번째 버튼바 보여주기
               new amResourceBitmap(
                     new amResource(1148, amResourceMode.Day320X240),
                     new amResource(3687, amResourceMode.Day320X240Speego),
                     new amResource(1808, amResourceMode.Day480x272)),
               // 8방향 이미지  - 마지막 활성화된 1,2,3,4번째 버튼바 보여주기
               new amResourceBitmap(
                     new amResource(1149,  amResourceMode.Day320X240),
                     new amResource(3688, amResourceMode.Day320X240Speego),
                     new amResource(1809, amResourceMode.Day480x272)),
               // 원점화면 이미지 - 마지막 활성화된 5,6,7번째 버튼바 보여주기
               new amResourceBitmap(
                     new amResource(1150,  amResourceMode.Day320X240),
                     new amResource(3689, amResourceMode.Day320X240Speego),
                     new amResource(1810, amResourceMode.Day480x272)),
               // 일본식 라디오 확인 Day(블랙)/Nignt(그린) - Day(블랙)/Nignt(그린)  
               new amResourceBitmap(
                     new amResource(1151,  amResourceMode.Day320X240),
                     new amResource(3690, amResourceMode.Day320X240Speego),
                     new amResource(1669, amResourceMode.Day480x272)),
               // 일본식 라디오 문구 Day(블랙)/Nignt(그린) 
               new amResourceBitmap(
                     new amResource(1152, amResourceMode.Day320X240),
                     new amResource(3691, amResourceMode.Day320X240Speego),
                     new amResource(1670, amResourceMode.Day480x272)),
               // 설정버튼바(도보)
               new amResourceBitmap(
                     new amResource(1563,  amResourceMode.Day320X240),
                     new amResource(3692, amResourceMode.Day320X240Speego),
                     new amResource(1794, amResourceMode.Day480x272)),
                 // 검색 - (컨트롤 버튼1)
               new amResourceBitmap(
                     new amResource(1153,  amResourceMode.Day320X240),
                     new amResource(3697, amResourceMode.Day320X240Speego),
                     new amResource(6153, amResourceMode.Day240X320),
                     new amResource(1671, amResourceMode.Day480x272)),
                 // 설정 - (컨트롤 버튼2)
               new amResourceBitmap(
                     new amResource(1154,  amResourceMode.Day320X240),
                     new amResource(3698, amResourceMode.Day320X240Speego),
                     new amResource(6154, amResourceMode.Day240X320),
                     new amResource(1672, amResourceMode.Day480x272)),
                // 일본식 배경과 상세정보 (가버튼바)
               new amResourceBitmap(
                     new amResource(1162,  amResourceMode.Day320X240),
                     new amResource(3699, amResourceMode.Day320X240Speego),
                     new amResource(1811, amResourceMode.Day480x272)),
               // 브라우저/이미지뷰어 확인 Day(블랙)/Nignt(그린) 
               new amResourceBitmap(
                     new amResource(1163,  amResourceMode.Day320X240),
                     new amResource(3700, amResourceMode.Day320X240Speego),
                     new amResource(1812, amResourceMode.Day480x272)),
               // 브라우저/이미지뷰어 문구 Day(블랙)/Nignt(그린) 
               new amResourceBitmap(
                     new amResource(1164,  amResourceMode.Day320X240),
                     new amResource(3701, amResourceMode.Day320X240Speego),
                     new amResource(1813, amResourceMode.Day480x272)),
               // FTP(도보) 01
               new amResourceBitmap(
                     new amResource(1165,  amResourceMode.Day320X240),
                     new amResource(3704, amResourceMode.Day320X240Speego),
                     new amResource(6165, amResourceMode.Day240X320),
                     new amResource(11165, amResourceMode.Day240X240),
                     new amResource(1673, amResourceMode.Day480x272)),
               // FTP(도보) 22
               new amResourceBitmap(
                     new amResource(1166,  amResourceMode.Day320X240),
                     new amResource(3705, amResourceMode.Day320X240Speego),
                     new amResource(6166, amResourceMode.Day240X320),
                     new amResource(11166, amResourceMode.Day240X240),
                     new amResource(1674, amResourceMode.Day480x272)),
               // FTP(도보) 33
               new amResourceBitmap(
                     new amResource(1167,  amResourceMode.Day320X240),
                     new amResource(3706, amResourceMode.Day320X240Speego),
                     new amResource(6167, amResourceMode.Day240X320),
                     new amResource(11167, amResourceMode.Day240X240),
                     new amResource(1675, amResourceMode.Day480x272)),
               // FTP(도보) T
               new amResourceBitmap(
                     new amResource(1168,  amResourceMode.Day320X240),
                     new amResource(1168, amResourceMode.Day480x272)),
               // FTP(도보) N
               new amResourceBitmap(
                     new amResource(1169,  amResourceMode.Day320X240),
                     new amResource(1169, amResourceMode.Day480x272)),
               // FTP(도보) 시계
               new amResourceBitmap(
                     new amResource(1170,  amResourceMode.Day320X240),
                     new amResource(1170, amResourceMode.Day480x272)),
               // FTP(도보) 지북
               new amResourceBitmap(
                     new amResource(1171,  amResourceMode.Day320X240),
                     new amResource(1171, amResourceMode.Day480x272)),
               // FTP(도보) 고도
               new amResourceBitmap(
                     new amResource(1172,  amResourceMode.Day320X240),
                     new amResource(1172, amResourceMode.Day480x272)),
               // FTP(도보) 기압
               new amResourceBitmap(
                     new amResource(1173,  amResourceMode.Day320X240),
                     new amResource(1173, amResourceMode.Day480x272)),
               // FTP(도보) 온도
               new amResourceBitmap(
                     new amResource(1174,  amResourceMode.Day320X240),
                     new amResource(1174, amResourceMode.Day480x272)),
               // FTP(도보) 배터리
               new amResourceBitmap(
                     new amResource(1175,  amResourceMode.Day320X240),
                     new amResource(1175, amResourceMode.Day480x272)),
               // FTP(도보) N-방위
               new amResourceBitmap(
                     new amResource(1176,  amResourceMode.Day320X240),
                     new amResource(1176, amResourceMode.Day480x272)),
               // FTP(도보) E-방위
               new amResourceBitmap(
                     new amResource(1177,  amResourceMode.Day320X240),
                     new amResource(1177, amResourceMode.Day480x272)),
               // FTP(도보) S-방위
               new amResourceBitmap(
                     new amResource(1178,  amResourceMode.Day320X240),
                     new amResource(1178, amResourceMode.Day480x272)),
               // FTP(도보) W-방위
               new amResourceBitmap(
                     new amResource(1179,  amResourceMode.Day320X240),
                     new amResource(1179, amResourceMode.Day480x272)),
               // FTP(도보) 도아이콘
               new amResourceBitmap(
                     new amResource(1180,  amResourceMode.Day320X240),
                     new amResource(1180, amResourceMode.Day480x272)),
               // FTP(도보) 초아이콘
               new amResourceBitmap(
                     new amResource(1181,  amResourceMode.Day320X240),
                     new amResource(1181, amResourceMode.Day480x272)),
               // FTP(도보) 콜론
               new amResourceBitmap(
                     new amResource(1182,  amResourceMode.Day320X240),
                     new amResource(1182, amResourceMode.Day480x272)),
               // FTP(도보) Altitude
               new amResourceBitmap(
                     new amResource(1183,  amResourceMode.Day320X240),
                     new amResource(1183, amResourceMode.Day480x272)),
               // FTP(도보) pressure-02
               new amResourceBitmap(
                     new amResource(1184,  amResourceMode.Day320X240),
                     new amResource(1184, amResourceMode.Day480x272)),
               // FTP(도보) 위치정보 설정 가버튼바
               new amResourceBitmap(
                     new amResource(1189,  amResourceMode.Day320X240),
                     new amResource(3708, amResourceMode.Day320X240Speego),
                     new amResource(1676, amResourceMode.Day480x272)),
               // FTP(도보) 위치정보 설정 나버튼바
               new amResourceBitmap(
                     new amResource(1190,  amResourceMode.Day320X240),
                     new amResource(3709, amResourceMode.Day320X240Speego),
                     new amResource(1677, amResourceMode.Day480x272)),
               // FTP(도보) 상단 여백
               new amResourceBitmap(
                     new amResource(1191,  amResourceMode.Day320X240),
                     new amResource(3710, amResourceMode.Day320X240Speego),
                     new amResource(6188, amResourceMode.Day240X320),
                     new amResource(1678,amResourceMode.Day480x272)),
               // FTP(도보) 고도 Running
               new amResourceBitmap(
                     new amResource(1199,  amResourceMode.Day320X240),
                     new amResource(3715, amResourceMode.Day320X240Speego),
                     new amResource(6199, amResourceMode.Day240X320),
                     new amResource(11199,amResourceMode.Day240X240),
                     new amResource(1679, amResourceMode.Day480x272)),
               // FTP(도보) APP 정보 설정 시 가버튼바
               new amResourceBitmap(
                     new amResource(1202,  amResourceMode.Day320X240),
                     new amResource(3718, amResourceMode.Day320X240Speego),
                     new amResource(1680,amResourceMode.Day480x272)),
               // FTP(도보) W/G정보 설정 시 어버튼바
               new amResourceBitmap(
                     new amResource(1205,  amResourceMode.Day320X240),
                     new amResource(3719, amResourceMode.Day320X240Speego),
                     new amResource(1681,amResourceMode.Day480x272)),
               // FTP(도보) FMS정보 설정 시 다버튼바
               new amResourceBitmap(
                     new amResource(1206,  amResourceMode.Day320X240),
                     new amResource(3720, amResourceMode.Day320X240Speego),
                     new amResource(1682,amResourceMode.Day480x272)),
               // FTP(도보) DGPS정보 설정 시 라버튼바
               new amResourceBitmap(
                     new amResource(1207,  amResourceMode.Day320X240),
                     new amResource(3721, amResourceMode.Day320X240Speego),
                     new amResource(1683,amResourceMode.Day480x272)),
               // FTP(도보) 도보설정 - 가버튼바 출력 포커스
               new amResourceBitmap(
                     new amResource(1211,  amResourceMode.Day320X240),
                     new amResource(3722, amResourceMode.Day320X240Speego),
                     new amResource(1684,amResourceMode.Day480x272)),
               // FTP(도보) 차량설정 - 나버튼바 출력 포커스
               new amResourceBitmap(
                     new amResource(1212,  amResourceMode.Day320X240),
                     new amResource(3723, amResourceMode.Day320X240Speego),
                     new amResource(1685,amResourceMode.Day480x272)),
               // FTP(도보) 종합설정 - 다버튼바 출력 포커스
               new amResourceBitmap(
                     new amResource(1213,  amResourceMode.Day320X240),
                     new amResource(3724, amResourceMode.Day320X240Speego),
                     new amResource(1686,amResourceMode.Day480x272)),
               // FTP(도보) Flicker-Light-A
               new amResourceBitmap(
                     new amResource(1221,  amResourceMode.Day320X240),
                     new amResource(3727, amResourceMode.Day320X240Speego),
                     new amResource(6221, amResourceMode.Day240X320),
                     new amResource(11221,amResourceMode.Day240X240),
                     new amResource(1687,amResourceMode.Day480x272)),
               // FTP(도보) Flicker-Light-B
               new amResourceBitmap(
                     new amResource(1222,  amResourceMode.Day320X240),
                     new amResource(3728, amResourceMode.Day320X240Speego),
                     new amResource(11222,amResourceMode.Day240X240),
                     new amResource(1688, amResourceMode.Day480x272)),
               // FTP(도보) Flicker-Light-C
               new amResourceBitmap(
                     new amResource(1223,  amResourceMode.Day320X240),
                     new amResource(3729, amResourceMode.Day320X240Speego),
                     new amResource(11223,amResourceMode.Day240X240),
                     new amResource(1689,amResourceMode.Day480x272)),
               // FTP(도보) Flicker-Light-D
               new amResourceBitmap(
                     new amResource(1224,  amResourceMode.Day320X240),
                     new amResource(3730, amResourceMode.Day320X240Speego),
                     new amResource(11224,amResourceMode.Day240X240),
                     new amResource(1690,amResourceMode.Day480x272)),
               // FTP(도보) W-활성화
               new amResourceBitmap(
                     new amResource(1225,  amResourceMode.Day320X240),
                     new amResource(3731, amResourceMode.Day320X240Speego),
                     new amResource(1691,amResourceMode.Day480x272)),
               // FTP(도보) G-활성화
               new amResourceBitmap(
                     new amResource(1226,  amResourceMode.Day320X240),
                     new amResource(3732, amResourceMode.Day320X240Speego),
                     new amResource(1692,amResourceMode.Day480x272)),
               // FTP(도보) FMS정보 표시 체크박스
               new amResourceBitmap(
                     new amResource(1227,  amResourceMode.Day320X240),
                     new amResource(3733, amResourceMode.Day320X240Speego),
                     new amResource(3227,amResourceMode.Night320X240)),
               // FTP(도보) DGPS정보 표시 체크박스
               new amResourceBitmap(
                     new amResource(1228,  amResourceMode.Day320X240),
                     new amResource(3734, amResourceMode.Day320X240Speego),
                     new amResource(3228,amResourceMode.Night320X240)),
               // FTP(도보) 화살표 두 방향 애니메이션
               new amResourceBitmap(
                     new amResource(1229,  amResourceMode.Day320X240),
                     new amResource(3735, amResourceMode.Day320X240Speego),
                     new amResource(6229, amResourceMode.Day240X320),
                     new amResource(1693, amResourceMode.Day480x272)),
               // FTP(도보) 화살표 오른쪽 방향 애니메이션
               new amResourceBitmap(
                     new amResource(1230,  amResourceMode.Day320X240),
                     new amResource(3736, amResourceMode.Day320X240Speego),
                     new amResource(6230, amResourceMode.Day240X320),
                     new amResource(1694, amResourceMode.Day480x272)),
               // FTP(도보) 화살표 왼쪽 방향 애니메이션
               new amResourceBitmap(
                     new amResource(1231,  amResourceMode.Day320X240),
                     new amResource(3737, amResourceMode.Day320X240Speego),
                     new amResource(6231, amResourceMode.Day240X320),
                     new amResource(1695, amResourceMode.Day480x272)),
               // FTP(도보) 화살표 아래 방향 애니메이션
               new amResourceBitmap(
                     new amResource(1232,  amResourceMode.Day320X240),
                     new amResource(3738, amResourceMode.Day320X240Speego),
                     new amResource(6232, amResourceMode.Day240X320),
                     new amResource(1696, amResourceMode.Day480x272)),
               // FTP(도보) 화살표 T3시방향 애니메이션
               new amResourceBitmap(
                     new amResource(1233,  amResourceMode.Day320X240),
                     new amResource(3739, amResourceMode.Day320X240Speego),
                     new amResource(6233, amResourceMode.Day240X320),
                     new amResource(1697, amResourceMode.Day480x272)),
               // FTP(도보) 화살표 T9시방향 애니메이션
               new amResourceBitmap(
                     new amResource(1234,  amResourceMode.Day320X240),
                     new amResource(3740, amResourceMode.Day320X240Speego),
                     new amResource(6234, amResourceMode.Day240X320),
                     new amResource(1698, amResourceMode.Day480x272)),
               // FTP(도보) 화살표 T12시방향 애니메이션
               new amResourceBitmap(
                     new amResource(1235,  amResourceMode.Day320X240),
                     new amResource(3741, amResourceMode.Day320X240Speego),
                     new amResource(6235, amResourceMode.Day240X320),
                     new amResource(1699, amResourceMode.Day480x272)),
               // FTP(도보) 화살표  코스이탈 T6시방향 애니메이션
               new amResourceBitmap(
                     new amResource(1236,  amResourceMode.Day320X240),
                     new amResource(3742, amResourceMode.Day320X240Speego),
                     new amResource(6236, amResourceMode.Day240X320),
                     new amResource(1700, amResourceMode.Day480x272)),
               // FTP(도보) travelled
               new amResourceBitmap(
                     new amResource(1237,  amResourceMode.Day320X240),
                     new amResource(1237, amResourceMode.Day480x272)),
               // FTP(도보) AvgSpeed
               new amResourceBitmap(
                     new amResource(1238,  amResourceMode.Day320X240),
                     new amResource(1238, amResourceMode.Day480x272)),
               // FTP(도보) Meter
               new amResourceBitmap(
                     new amResource(1239,  amResourceMode.Day320X240),
                     new amResource(1239, amResourceMode.Day480x272)),
               // FTP(도보) Kilo Meter
               new amResourceBitmap(
                     new amResource(1240,  amResourceMode.Day320X240),
                     new amResource(1240, amResourceMode.Day480x272)),
               // FTP(도보) Altitude
               new amResourceBitmap(
                     new amResource(1241,  amResourceMode.Day320X240),
                     new amResource(1241, amResourceMode.Day480x272)),
               //FTP(도보) M
               new amResourceBitmap(
                     new amResource(1242,  amResourceMode.Day320X240),
                     new amResource(1242, amResourceMode.Day480x272)),
               // FTP(도보) kPh
               new amResourceBitmap(
                     new amResource(1243,  amResourceMode.Day320X240),
                     new amResource(1243, amResourceMode.Day480x272)),
               // FTP(도보) Sec
               new amResourceBitmap(
                     new amResource(1244,  amResourceMode.Day320X240),
                     new amResource(1244, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1245,  amResourceMode.Day320X240),
                     new amResource(1245, amResourceMode.Day480x272)),
               // FTP(도보) hpa
               new amResourceBitmap(
                     new amResource(1246,  amResourceMode.Day320X240),
                     new amResource(1246, amResourceMode.Day480x272)),
               // FTP(도보) '도'
               new amResourceBitmap(
                     new amResource(1247,  amResourceMode.Day320X240),
                     new amResource(3743, amResourceMode.Day320X240Speego),
                     new amResource(6247,amResourceMode.Day240X320),
                     new amResource(1701, amResourceMode.Day480x272)),
               // FTP(도보) '분'
               new amResourceBitmap(
                     new amResource(1248,  amResourceMode.Day320X240),
                     new amResource(3744, amResourceMode.Day320X240Speego),
                     new amResource(6248,amResourceMode.Day240X320),
                     new amResource(1702,amResourceMode.Day480x272)),
               // FTP(도보) '초'
               new amResourceBitmap(
                     new amResource(1249,  amResourceMode.Day320X240),
                     new amResource(3745, amResourceMode.Day320X240Speego),
                     new amResource(1703,amResourceMode.Day480x272)),
               // FTP(도보) '시'
               new amResourceBitmap(
                     new amResource(1250,  amResourceMode.Day320X240),
                     new amResource(3746, amResourceMode.Day320X240Speego),
                     new amResource(1704,amResourceMode.Day480x272)),
               // FTP(도보)  ':'
               new amResourceBitmap(
                     new amResource(1251,  amResourceMode.Day320X240),
                     new amResource(3747, amResourceMode.Day320X240Speego),
                     new amResource(1705,amResourceMode.Day480x272)),               
               // FTP(도보) 상단 여백 2
               new amResourceBitmap(
                     new amResource(1258,  amResourceMode.Day320X240),
                     new amResource(3752, amResourceMode.Day320X240Speego),
                     new amResource(6188, amResourceMode.Day240X320),
                     new amResource(1678,amResourceMode.Day480x272)),
               // FTP(실행) Running-15...
               new amResourceBitmap(
                     new amResource(1287,  amResourceMode.Day320X240),
                     new amResource(3767, amResourceMode.Day320X240Speego),
                     new amResource(6287, amResourceMode.Day240X320),
                     new amResource(11287,amResourceMode.Day240X240),
                     new amResource(1706,amResourceMode.Day480x272)),
               // FTP(실행) Running-15...
               new amResourceBitmap(
                     new amResource(1288,  amResourceMode.Day320X240),
                     new amResource(3768, amResourceMode.Day320X240Speego),
                     new amResource(6288, amResourceMode.Day240X320),
                     new amResource(11288,amResourceMode.Day240X240),
                     new amResource(1706,amResourceMode.Day480x272)),
               // FTP(실행) Running-15...
               new amResourceBitmap(
                     new amResource(1289,  amResourceMode.Day320X240),
                     new amResource(3771, amResourceMode.Day320X240Speego),
                     new amResource(6289, amResourceMode.Day240X320),
                     new amResource(11289,amResourceMode.Day240X240),
                     new amResource(1707,amResourceMode.Day480x272)),
               // FTP(실행) Running-15...
               new amResourceBitmap(
                     new amResource(1290,  amResourceMode.Day320X240),
                     new amResource(3772, amResourceMode.Day320X240Speego),
                     new amResource(6290, amResourceMode.Day240X320),
                     new amResource(11290,amResourceMode.Day240X240),
                     new amResource(1708,amResourceMode.Day480x272)),
               // FTP(실행) Running-15...
               new amResourceBitmap(
                     new amResource(1291,  amResourceMode.Day320X240),
                     new amResource(3773, amResourceMode.Day320X240Speego),                
                     new amResource(11291,amResourceMode.Day240X240),
                     new amResource(1709,amResourceMode.Day480x272)),                
               // FTP(실행) ?...
               new amResourceBitmap(
                     new amResource(1302,  amResourceMode.Day320X240),
                     new amResource(1302, amResourceMode.Day480x272)),
               // FTP(실행) ?...
               new amResourceBitmap(
                     new amResource(1303,  amResourceMode.Day320X240),
                     new amResource(1303, amResourceMode.Day480x272)),
               // FTP(실행) GPS-OFF 가버튼바
               new amResourceBitmap(
                     new amResource(1320,  amResourceMode.Day320X240),
                     new amResource(3774, amResourceMode.Day320X240Speego),
                     new amResource(1710,amResourceMode.Day480x272)),
               // FTP(실행) GPS-OFF 나버튼바
               new amResourceBitmap(
                     new amResource(1321,  amResourceMode.Day320X240),
                     new amResource(3775, amResourceMode.Day320X240Speego),
                     new amResource(1321, amResourceMode.Day480x272)),
               // FTP(실행) GPS-ON 라버튼바
               new amResourceBitmap(
                     new amResource(1325,  amResourceMode.Day320X240),
                     new amResource(3776, amResourceMode.Day320X240Speego),
                     new amResource(1325, amResourceMode.Day480x272)),
               // FPT(실행) 실행정보출력 ON 가버튼바
               new amResourceBitmap(
                     new amResource(1326,  amResourceMode.Day320X240),
                     new amResource(3777, amResourceMode.Day320X240Speego),
                     new amResource(1326, amResourceMode.Day480x272)),
               // FTP(실행) 실행정보출력 OFF 나버튼바
               new amResourceBitmap(
                     new amResource(1327,  amResourceMode.Day320X240),
                     new amResource(3778, amResourceMode.Day320X240Speego),
                     new amResource(1327, amResourceMode.Day480x272)),
               // FTP(실행) 실행정보출력 - 가버튼바 출력 포커스
               new amResourceBitmap(
                     new amResource(1328,  amResourceMode.Day320X240),
                     new amResource(3779, amResourceMode.Day320X240Speego),
                     new amResource(1328, amResourceMode.Day480x272)),
               // FTP(실행) 실행정보출력 - 나버튼바 출력 포커스
               new amResourceBitmap(
                     new amResource(1329,  amResourceMode.Day320X240),
                     new amResource(3780, amResourceMode.Day320X240Speego),
                     new amResource(1329, amResourceMode.Day480x272)),
               // FTP(실행) '?' 출력...
               new amResourceBitmap(
                     new amResource(1330,  amResourceMode.Day320X240),
                     new amResource(3781, amResourceMode.Day320X240Speego),
                     new amResource(1330, amResourceMode.Day480x272)),
               // FTP(실행) 'visix' 출력...
               new amResourceBitmap(
                     new amResource(1331,  amResourceMode.Day320X240),
                     new amResource(3782, amResourceMode.Day320X240Speego),
                     new amResource(1331, amResourceMode.Day480x272)),
               // FTP(실행) 'NEU' 출력...
               new amResourceBitmap(
                     new amResource(1332,  amResourceMode.Day320X240),
                     new amResource(3783, amResourceMode.Day320X240Speego),
                     new amResource(1332, amResourceMode.Day480x272)),
               // FTP(실행) 'elevation' 출력...
               new amResourceBitmap(
                     new amResource(1333,  amResourceMode.Day320X240),
                     new amResource(3784, amResourceMode.Day320X240Speego),
                     new amResource(1333, amResourceMode.Day480x272)),
               // FTP(실행) '∠' 출력...
               new amResourceBitmap(
                     new amResource(1334,  amResourceMode.Day320X240),
                     new amResource(3785, amResourceMode.Day320X240Speego),
                     new amResource(1334, amResourceMode.Day480x272)),
               // FTP(실행) 'buld' 출력...
               new amResourceBitmap(
                     new amResource(1335,  amResourceMode.Day320X240),
                     new amResource(3786, amResourceMode.Day320X240Speego),
                     new amResource(1335, amResourceMode.Day480x272)),
               // FTP(실행) '℃' 출력...
               new amResourceBitmap(
                     new amResource(1336,  amResourceMode.Day320X240),
                     new amResource(3787, amResourceMode.Day320X240Speego),
                     new amResource(1336, amResourceMode.Day480x272)),
               // FTP(실행) 'status' 출력...
               new amResourceBitmap(
                     new amResource(1337,  amResourceMode.Day320X240),
                     new amResource(3788, amResourceMode.Day320X240Speego),
                     new amResource(1337, amResourceMode.Day480x272)),
               // FTP(실행) N 출력...
               new amResourceBitmap(
                     new amResource(1338,  amResourceMode.Day320X240),
                     new amResource(3789, amResourceMode.Day320X240Speego),
                     new amResource(1338, amResourceMode.Day480x272)),
               // FTP(실행) '보조화살표' 출력...
               new amResourceBitmap(
                     new amResource(1570,  amResourceMode.Day320X240),
                     new amResource(3790, amResourceMode.Day320X240Speego),
                     new amResource(1570, amResourceMode.Day480x272)),
               // FTP(실행) 'P-전방' 출력...
               new amResourceBitmap(
                     new amResource(1356,  amResourceMode.Day320X240),
                     new amResource(3791, amResourceMode.Day320X240Speego),
                     new amResource(1711, amResourceMode.Day480x272)),
               // FTP(실행) 'P-후방' 출력...
               new amResourceBitmap(
                     new amResource(1357,  amResourceMode.Day320X240),
                     new amResource(3792, amResourceMode.Day320X240Speego),
                     new amResource(1712, amResourceMode.Day480x272)),
               // FTP(실행) 'P-오른쪽' 출력...
               new amResourceBitmap(
                     new amResource(1358,  amResourceMode.Day320X240),
                     new amResource(3793, amResourceMode.Day320X240Speego),
                     new amResource(1713, amResourceMode.Day480x272)),
               // FTP(실행) 'P-왼쪽'' 출력...
               new amResourceBitmap(
                     new amResource(1359,  amResourceMode.Day320X240),
                     new amResource(3796, amResourceMode.Day320X240Speego),
                     new amResource(1714, amResourceMode.Day480x272)),
               // FTP(실행) 'P-좌측상단' 출력...
               new amResourceBitmap(
                     new amResource(1360,  amResourceMode.Day320X240),
                     new amResource(3797, amResourceMode.Day320X240Speego),
                     new amResource(1715, amResourceMode.Day480x272)),
               // FTP(실행) 'P-우측상단' 출력...
               new amResourceBitmap(
                     new amResource(1361,  amResourceMode.Day320X240),
                     new amResource(3798, amResourceMode.Day320X240Speego),
                     new amResource(1716, amResourceMode.Day480x272)),
               // FTP(실행) 'Menu-위로' 출력...
               new amResourceBitmap(
                     new amResource(1362,  amResourceMode.Day320X240),
                     new amResource(3799, amResourceMode.Day320X240Speego),
                     new amResource(1717, amResourceMode.Day480x272)),
               // FTP(실행) 'Menu-아래로' 출력...
               new amResourceBitmap(
                     new amResource(1363,  amResourceMode.Day320X240),
                     new amResource(3800, amResourceMode.Day320X240Speego),
                     new amResource(1718, amResourceMode.Day480x272)),
               // FTP(실행) 'moving..' 출력...
               new amResourceBitmap(
                     new amResource(1564,  amResourceMode.Day320X240),
                     new amResource(3801, amResourceMode.Day320X240Speego)),
               // FTP(실행) 'Ⅱ' 출력...
               new amResourceBitmap(
                     new amResource(1364,  amResourceMode.Day320X240),
                     new amResource(1719, amResourceMode.Day480x272)),
               // FTP(실행) 'P-전방..' 출력...
               new amResourceBitmap(
                     new amResource(1365,  amResourceMode.Day320X240),
                     new amResource(1365, amResourceMode.Day480x272)),
               // FTP(실행) 'P-후방..' 출력...
               new amResourceBitmap(
                     new amResource(1366,  amResourceMode.Day320X240),
                     new amResource(1366, amResourceMode.Day480x272)),
               // FTP(실행) P-오른족..' 출력...
               new amResourceBitmap(
                     new amResource(1367,  amResourceMode.Day320X240),
                     new amResource(1367, amResourceMode.Day480x272)),
               // FTP(실행) P-왼쪽..' 출력...
               new amResourceBitmap(
                     new amResource(1368,  amResourceMode.Day320X240),
                     new amResource(3802, amResourceMode.Day320X240Speego),
                     new amResource(6368, amResourceMode.Day240X320),
                     new amResource(11368, amResourceMode.Day240X240),
                     new amResource(1800, amResourceMode.Day480x272)),
               // FTP(실행) Menu-위로...
               new amResourceBitmap(
                     new amResource(1375,  amResourceMode.Day320X240),
                     new amResource(3805, amResourceMode.Day320X240Speego),
                     new amResource(1720, amResourceMode.Day480x272)),
               // FTP(실행) Menu-아래로...
               new amResourceBitmap(
                     new amResource(1376,  amResourceMode.Day320X240),
                     new amResource(3806, amResourceMode.Day320X240Speego),
                     new amResource(1721, amResourceMode.Day480x272)),
               // FTP(실행) Ⅱ
               new amResourceBitmap(
                     new amResource(1377,  amResourceMode.Day320X240),
                     new amResource(3807, amResourceMode.Day320X240Speego),
                     new amResource(1722, amResourceMode.Day480x272)),
               // FTP(실행) P-좌측상단'
               new amResourceBitmap(
                     new amResource(1378,  amResourceMode.Day320X240),
                     new amResource(3808, amResourceMode.Day320X240Speego),
                     new amResource(6378, amResourceMode.Day240X320),
                     new amResource(11378, amResourceMode.Day240X240),
                     new amResource(1723, amResourceMode.Day480x272)),
               // FTP(실행) P-우측상단'
               new amResourceBitmap(
                     new amResource(1379,  amResourceMode.Day320X240),
                     new amResource(3809, amResourceMode.Day320X240Speego),
                     new amResource(6379, amResourceMode.Day240X320),
                     new amResource(11379, amResourceMode.Day240X240),
                     new amResource(1724, amResourceMode.Day480x272)),
               // FTP(실행) P-전방'
               new amResourceBitmap(
                     new amResource(1380,  amResourceMode.Day320X240),
                     new amResource(3810, amResourceMode.Day320X240Speego),
                     new amResource(6380, amResourceMode.Day240X320),
                     new amResource(11380, amResourceMode.Day240X240),
                     new amResource(1725, amResourceMode.Day480x272)),
               // FTP(실행) 'P-후방...'
               new amResourceBitmap(
                     new amResource(1383,  amResourceMode.Day320X240),
                     new amResource(1383, amResourceMode.Day480x272)),
               // FTP(실행) 'P-오른쪽...'
               new amResourceBitmap(
                     new amResource(1384,  amResourceMode.Day320X240),
                     new amResource(1384, amResourceMode.Day480x272)),
               // FTP(실행) 'P-왼쪽...'
               new amResourceBitmap(
                     new amResource(1385,  amResourceMode.Day320X240),
                     new amResource(1385, amResourceMode.Day480x272)),
               // FTP(실행) 비프음 - OnOff
               new amResourceBitmap(
                     new amResource(1389,  amResourceMode.Day320X240),
                     new amResource(3813, amResourceMode.Day320X240Speego),
                     new amResource(3389, amResourceMode.Night320X240), 
                     new amResource(4027, amResourceMode.Night320X240Speego), 
                     new amResource(21389, amResourceMode.Day800X480),
                     new amResource(1389, amResourceMode.Day480x272),
                     new amResource(3389, amResourceMode.Night480x272)),
               // FTP(실행) N-방위 - OnOff
               new amResourceBitmap(
                     new amResource(1390,  amResourceMode.Day320X240),
                     new amResource(3814, amResourceMode.Day320X240Speego),
                     new amResource(3390, amResourceMode.Night320X240),
                     new amResource(4028, amResourceMode.Night320X240Speego),
                     new amResource(21390, amResourceMode.Day800X480),
                     new amResource(1390, amResourceMode.Day480x272),
                     new amResource(3390, amResourceMode.Night480x272)),
               // FTP(실행) P-x0
               new amResourceBitmap(
                     new amResource(1392,  amResourceMode.Day320X240),
                     new amResource(3815, amResourceMode.Day320X240Speego),
                     new amResource(1654, amResourceMode.Day480x272)),
               // FTP(실행) P-x
               new amResourceBitmap(
                     new amResource(1393,  amResourceMode.Day320X240),
                     new amResource(3816, amResourceMode.Day320X240Speego),
                     new amResource(1655, amResourceMode.Day480x272)),
               // FTP(실행)시 좌측 상단 컨트롤 버튼 = 1
               new amResourceBitmap(
                     new amResource(1401,  amResourceMode.Day320X240),
                     new amResource(3817, amResourceMode.Day320X240Speego),
                     new amResource(3401, amResourceMode.Night320X240),
                     new amResource(4029, amResourceMode.Night320X240Speego),
                     new amResource(21401, amResourceMode.Day800X480),
                     new amResource(1728, amResourceMode.Day480x272),
                     new amResource(1921, amResourceMode.Night480x272)),
               // FTP(실행) 절전모드 나가기
               new amResourceBitmap(
                     new amResource(1405,  amResourceMode.Day320X240),
                     new amResource(1405, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - 외부 전원 연결
               new amResourceBitmap(
                     new amResource(1406,  amResourceMode.Day320X240),
                     new amResource(1406, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - 사용 중
               new amResourceBitmap(
                     new amResource(1407,  amResourceMode.Day320X240),
                     new amResource(1407, amResourceMode.Day480x272)),               
               // FTP(실행) 배터리 이미지 - 충전 중
               new amResourceBitmap(
                     new amResource(1408,  amResourceMode.Day320X240),
                     new amResource(1408, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - 전력 부족
               new amResourceBitmap(
                     new amResource(1409,  amResourceMode.Day320X240),
                     new amResource(1409, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - 배터리 없음
               new amResourceBitmap(
                     new amResource(1410,  amResourceMode.Day320X240),
                     new amResource(1410, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - 확인되지 않음.
               new amResourceBitmap(
                     new amResource(1411,  amResourceMode.Day320X240),
                     new amResource(1411, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - 높은 전력
               new amResourceBitmap(
                     new amResource(1412,  amResourceMode.Day320X240),
                     new amResource(1412, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - 낮은 전력
               new amResourceBitmap(
                     new amResource(1413,  amResourceMode.Day320X240),
                     new amResource(3818, amResourceMode.Day320X240Speego),
                     new amResource(1729, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - 매우 낮음.
               new amResourceBitmap(
                     new amResource(1414,  amResourceMode.Day320X240),
                     new amResource(3819, amResourceMode.Day320X240Speego),
                     new amResource(1730, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지
               new amResourceBitmap(
                     new amResource(1415,  amResourceMode.Day320X240),
                     new amResource(3820, amResourceMode.Day320X240Speego),
                     new amResource(1731, amResourceMode.Day480x272)),
               new amResourceBitmap(1417),
               new amResourceBitmap(1418),
               new amResourceBitmap(1419),
               // FTP(실행) 배터리 이미지 - Maker..
               new amResourceBitmap(
                     new amResource(1422,  amResourceMode.Day320X240),
                     new amResource(3821, amResourceMode.Day320X240Speego),
                     new amResource(1732, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - Maker..
               new amResourceBitmap(
                     new amResource(1423,  amResourceMode.Day320X240),
                     new amResource(3822, amResourceMode.Day320X240Speego),
                     new amResource(1733, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - Maker..
               new amResourceBitmap(
                     new amResource(1424,  amResourceMode.Day320X240),
                     new amResource(3823, amResourceMode.Day320X240Speego),
                     new amResource(1734, amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지 - Maker..
               new amResourceBitmap(
                     new amResource(1425,  amResourceMode.Day320X240),
                     new amResource(3824, amResourceMode.Day320X240Speego),
                     new amResource(1801, amResourceMode.Day480x272)),
               // FTP(실행) 도보 실행 - 가버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1427,  amResourceMode.Day320X240),
                     new amResource(3879, amResourceMode.Day320X240Speego),
                     new amResource(1735, amResourceMode.Day480x272)),
               // FTP(실행) 차량 실행 - 나버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1428,  amResourceMode.Day320X240),
                     new amResource(3880, amResourceMode.Day320X240Speego),
                     new amResource(1736, amResourceMode.Day480x272)),
               // FTP(실행) 유저모드 실행 - 다버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1429,  amResourceMode.Day320X240),
                     new amResource(3881, amResourceMode.Day320X240Speego),
                     new amResource(1737, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1431,  amResourceMode.Day320X240),
                     new amResource(3884, amResourceMode.Day320X240Speego),
                     new amResource(1738, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1432,  amResourceMode.Day320X240),
                     new amResource(3885, amResourceMode.Day320X240Speego),
                     new amResource(1739, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1565,  amResourceMode.Day320X240),
                     new amResource(3886, amResourceMode.Day320X240Speego),
                     new amResource(1795, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1433,  amResourceMode.Day320X240),
                     new amResource(1433, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1434,  amResourceMode.Day320X240),
                     new amResource(1434, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1435,  amResourceMode.Day320X240),
                     new amResource(1435, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1436,  amResourceMode.Day320X240),
                     new amResource(1436, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1437,  amResourceMode.Day320X240),
                     new amResource(1437, amResourceMode.Day480x272)),
               // FTP(실행) 유저모드 실행 - 다버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1438,  amResourceMode.Day320X240),
                     new amResource(1438, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1439,  amResourceMode.Day320X240),
                     new amResource(1439, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1440,  amResourceMode.Day320X240),
                     new amResource(1440, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1441,  amResourceMode.Day320X240),
                     new amResource(1441, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1442,  amResourceMode.Day320X240),
                     new amResource(1442, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1443,  amResourceMode.Day320X240),
                     new amResource(3902, amResourceMode.Day320X240Speego),
                     new amResource(1443, amResourceMode.Day480x272)),
               new amResourceBitmap(
                     new amResource(1444,  amResourceMode.Day320X240),
                     new amResource(3887, amResourceMode.Day320X240Speego),
                     new amResource(6188, amResourceMode.Day240X320),
                     new amResource(1740,amResourceMode.Day480x272)),
               //  FTP(실행) 고도계 Running-15
               new amResourceBitmap(
                     new amResource(1473,  amResourceMode.Day320X240),
                     new amResource(3894, amResourceMode.Day320X240Speego),
                     new amResource(3473, amResourceMode.Night320X240),
                     new amResource(4036, amResourceMode.Night320X240Speego),
                     new amResource(21473, amResourceMode.Day800X480),
                     new amResource(1473, amResourceMode.Day480x272),
                     new amResource(3473, amResourceMode.Night480x272)),
               //  FTP(실행) 기압계 Running-15
               new amResourceBitmap(
                     new amResource(1474,  amResourceMode.Day320X240),
                     new amResource(3895, amResourceMode.Day320X240Speego),
                     new amResource(3474, amResourceMode.Night320X240),
                     new amResource(4037, amResourceMode.Night320X240Speego),
                     new amResource(21474, amResourceMode.Day800X480),
                     new amResource(1474, amResourceMode.Day480x272),
                     new amResource(3474, amResourceMode.Night480x272)),
               //  FTP(실행) 온도계 Running-15
               new amResourceBitmap(
                     new amResource(1475,  amResourceMode.Day320X240),
                     new amResource(3896, amResourceMode.Day320X240Speego),
                     new amResource(3475, amResourceMode.Night320X240),
                     new amResource(4038, amResourceMode.Night320X240Speego),
                     new amResource(21475, amResourceMode.Day800X480),
                     new amResource(1475, amResourceMode.Day480x272),
                     new amResource(3475, amResourceMode.Night480x272)),
               //  FTP(실행) 속도계 Running-15
               new amResourceBitmap(
                     new amResource(1476,  amResourceMode.Day320X240),
                     new amResource(3897, amResourceMode.Day320X240Speego),
                     new amResource(3476, amResourceMode.Night320X240),
                     new amResource(4039, amResourceMode.Night320X240Speego),
                     new amResource(21476, amResourceMode.Day800X480),
                     new amResource(1476, amResourceMode.Day480x272),
                     new amResource(3476, amResourceMode.Night480x272)),
               //  FTP(실행) 기울기계 Running-15
               new amResourceBitmap(
                     new amResource(1477,  amResourceMode.Day320X240),
                     new amResource(3898, amResourceMode.Day320X240Speego),
                     new amResource(3477, amResourceMode.Night320X240),
                     new amResource(4040, amResourceMode.Night320X240Speego),
                     new amResource(21477, amResourceMode.Day800X480),
                     new amResource(1477, amResourceMode.Day480x272),
                     new amResource(3477, amResourceMode.Night480x272)),
               //  FTP(실행) 좌표계 Running-15
               new amResourceBitmap(
                     new amResource(1478,  amResourceMode.Day320X240),
                     new amResource(3899, amResourceMode.Day320X240Speego),
                     new amResource(3478, amResourceMode.Night320X240),
                     new amResource(4041, amResourceMode.Night320X240Speego),
                     new amResource(21478, amResourceMode.Day800X480),
                     new amResource(1478, amResourceMode.Day480x272),
                     new amResource(3478, amResourceMode.Night480x272)),
               //  FTP(실행) 기울기계 산배경
               new amResourceBitmap(
                     new amResource(1479,  amResourceMode.Day320X240),
                     new amResource(3656, amResourceMode.Day320X240Speego),
                     new amResource(3479, amResourceMode.Night320X240),
                     new amResource(4002, amResourceMode.Night320X240Speego),
                     new amResource(21479, amResourceMode.Day800X480),
                     new amResource(1741, amResourceMode.Day480x272),
                     new amResource(1902, amResourceMode.Night480x272)),
               //  FTP(실행) 기울기계 동 배경
               new amResourceBitmap(
                     new amResource(1480,  amResourceMode.Day320X240),
                     new amResource(3657, amResourceMode.Day320X240Speego),
                     new amResource(3480, amResourceMode.Night320X240),
                     new amResource(4003, amResourceMode.Night320X240Speego),
                     new amResource(21480, amResourceMode.Day800X480),
                     new amResource(1742, amResourceMode.Day480x272),
                     new amResource(1903, amResourceMode.Night480x272)),
               // FTP(실행) 고도계 실행 - 가버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1481,  amResourceMode.Day320X240),
                     new amResource(3662, amResourceMode.Day320X240Speego),
                     new amResource(1743, amResourceMode.Day480x272)),
               //  FTP(실행) 기압계 실행 - 나버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1482,  amResourceMode.Day320X240),
                     new amResource(3663, amResourceMode.Day320X240Speego),
                     new amResource(1744, amResourceMode.Day480x272)),
               // FTP(실행) 온도계 실행 - 다버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1483,  amResourceMode.Day320X240),
                     new amResource(3664, amResourceMode.Day320X240Speego),
                     new amResource(1745, amResourceMode.Day480x272)),
               // FTP(실행) 속도계 실행 - 라버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1484,  amResourceMode.Day320X240),
                     new amResource(3484, amResourceMode.Night320X240),         
                     new amResource(1484, amResourceMode.Day800X480),
                     new amResource(3484, amResourceMode.Night800X480),
                     new amResource(1484, amResourceMode.Day480x272),
                     new amResource(3484, amResourceMode.Night480x272)),
               // FTP(실행) 기울기계 실행 - 마버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1485,  amResourceMode.Day320X240),
                     new amResource(3485, amResourceMode.Night320X240),
                     new amResource(1485, amResourceMode.Day800X480),
                     new amResource(3485, amResourceMode.Night800X480),
                     new amResource(1485, amResourceMode.Day480x272),
                     new amResource(3485, amResourceMode.Night480x272)),
               // FTP(실행) 좌표계 실행 - 바버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1486,  amResourceMode.Day320X240),
                     new amResource(3486, amResourceMode.Night320X240),
                     new amResource(1486, amResourceMode.Day800X480),
                     new amResource(3486, amResourceMode.Night800X480),
                     new amResource(1486, amResourceMode.Day480x272),
                     new amResource(3486, amResourceMode.Night480x272)),
               // FTP(실행) 전류계 실행 - 사버튼바 - 포커스
               new amResourceBitmap(
                     new amResource(1487,  amResourceMode.Day320X240),
                     new amResource(3487, amResourceMode.Night320X240),
                     new amResource(1487, amResourceMode.Day800X480),
                     new amResource(3487, amResourceMode.Night800X480),
                     new amResource(1487, amResourceMode.Day480x272),
                     new amResource(3487, amResourceMode.Night480x272)),
               // FTP(실행) Zenritix 제공
               new amResourceBitmap(
                     new amResource(1488,  amResourceMode.Day320X240),
                     new amResource(3682, amResourceMode.Day320X240Speego),
                     new amResource(1746, amResourceMode.Day480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1489,  amResourceMode.Day320X240),
                     new amResource(3683, amResourceMode.Day320X240Speego),
                     new amResource(1747, amResourceMode.Day480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1490,  amResourceMode.Day320X240),
                     new amResource(3684, amResourceMode.Day320X240Speego),
                     new amResource(1748, amResourceMode.Day480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1491,  amResourceMode.Day320X240),
                     new amResource(3685, amResourceMode.Day320X240Speego),
                     new amResource(3491, amResourceMode.Night320X240),
                     new amResource(4005, amResourceMode.Night320X240Speego),
                     new amResource(21491, amResourceMode.Day800X480),                
                     new amResource(1749, amResourceMode.Day480x272),
                     new amResource(1905, amResourceMode.Night480x272)),
               // FTP(실행) 프로그램 구분자
               new amResourceBitmap(
                     new amResource(1492,  amResourceMode.Day320X240),
                     new amResource(3686, amResourceMode.Day320X240Speego),
                     new amResource(3492, amResourceMode.Night320X240),
                     new amResource(4006, amResourceMode.Night320X240Speego),
                     new amResource(21492, amResourceMode.Day800X480),                
                     new amResource(1750, amResourceMode.Day480x272),
                     new amResource(1906, amResourceMode.Night480x272)),
               // FTP(실행) ZenritixProgram
               new amResourceBitmap(
                     new amResource(1493,  amResourceMode.Day320X240),
                     new amResource(3693, amResourceMode.Day320X240Speego),
                     new amResource(3493, amResourceMode.Night320X240),
                     new amResource(4007, amResourceMode.Night320X240Speego),
                     new amResource(21493, amResourceMode.Day800X480),                
                     new amResource(1751, amResourceMode.Day480x272),
                     new amResource(1907, amResourceMode.Night480x272)),
               // FTP(실행)
               new amResourceBitmap(
                     new amResource(1494,  amResourceMode.Day320X240),
                     new amResource(3694, amResourceMode.Day320X240Speego),
                     new amResource(3494, amResourceMode.Night320X240),
                     new amResource(4008, amResourceMode.Night320X240Speego),
                     new amResource(21494, amResourceMode.Day800X480),                
                     new amResource(1752, amResourceMode.Day480x272),
                     new amResource(1908, amResourceMode.Night480x272)),
               // FTP(실행)
               new amResourceBitmap(
                     new amResource(1495,  amResourceMode.Day320X240),
                     new amResource(3695, amResourceMode.Day320X240Speego),
                     new amResource(3495, amResourceMode.Night320X240),
                     new amResource(4009, amResourceMode.Night320X240Speego),
                     new amResource(6495, amResourceMode.Day240X320),
                     new amResource(8495, amResourceMode.Night240X320),
                     new amResource(11495, amResourceMode.Day240X240),
                     new amResource(13495, amResourceMode.Night240X240),
                     new amResource(21495, amResourceMode.Day800X480),
                     new amResource(1753, amResourceMode.Day480x272),
                     new amResource(1909, amResourceMode.Night480x272)),
               // FTP(실행)
               new amResourceBitmap(
                     new amResource(1496,  amResourceMode.Day320X240),
                     new amResource(3696, amResourceMode.Day320X240Speego),
                     new amResource(3496, amResourceMode.Night320X240),
                     new amResource(4010, amResourceMode.Night320X240Speego),
                     new amResource(6496, amResourceMode.Day240X320),
                     new amResource(8496, amResourceMode.Night240X320),
                     new amResource(11496, amResourceMode.Day240X240),
                     new amResource(13496, amResourceMode.Night240X240),
                     new amResource(21496, amResourceMode.Day800X480),
                     new amResource(1754, amResourceMode.Day480x272),
                     new amResource(1910, amResourceMode.Night480x272)),
               // FTP(실행) 배터리이미지
               new amResourceBitmap(
                     new amResource(1497,  amResourceMode.Day320X240),
                     new amResource(3702, amResourceMode.Day320X240Speego),
                     new amResource(3497, amResourceMode.Night320X240),
                     new amResource(4011, amResourceMode.Night320X240Speego),
                     new amResource(21497, amResourceMode.Day800X480),                
                     new amResource(1755, amResourceMode.Day480x272),
                     new amResource(1911, amResourceMode.Night480x272)),
               // FTP(실행) 배터리이미지
               new amResourceBitmap(
                     new amResource(1498,  amResourceMode.Day320X240),
                     new amResource(3703, amResourceMode.Day320X240Speego),
                     new amResource(3498, amResourceMode.Night320X240),
                     new amResource(4012, amResourceMode.Night320X240Speego),
                     new amResource(21498, amResourceMode.Day800X480),                
                     new amResource(1756, amResourceMode.Day480x272),
                     new amResource(1912, amResourceMode.Night480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1499,  amResourceMode.Day320X240),
                     new amResource(3711, amResourceMode.Day320X240Speego),
                     new amResource(6499, amResourceMode.Day240X320),
                     new amResource(1757, amResourceMode.Day480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1500,  amResourceMode.Day320X240),
                     new amResource(3712, amResourceMode.Day320X240Speego),
                     new amResource(6500, amResourceMode.Day240X320),
                     new amResource(1758, amResourceMode.Day480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1501,  amResourceMode.Day320X240),
                     new amResource(3713, amResourceMode.Day320X240Speego),
                     new amResource(3501, amResourceMode.Night320X240),
                     new amResource(4013, amResourceMode.Night320X240Speego),
                     new amResource(6501, amResourceMode.Day240X320),
                     new amResource(8501, amResourceMode.Night240X320),
                     new amResource(21501, amResourceMode.Day800X480),
                     new amResource(1501, amResourceMode.Day480x272),
                     new amResource(3501, amResourceMode.Night480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1502,  amResourceMode.Day320X240),
                     new amResource(3714, amResourceMode.Day320X240Speego),
                     new amResource(3502, amResourceMode.Night320X240),
                     new amResource(4014, amResourceMode.Night320X240Speego),
                     new amResource(6502, amResourceMode.Day240X320),
                     new amResource(8502, amResourceMode.Night240X320),
                     new amResource(21502, amResourceMode.Day800X480),
                     new amResource(1502, amResourceMode.Day480x272),
                     new amResource(3502, amResourceMode.Night480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1503,  amResourceMode.Day320X240),
                     new amResource(3716, amResourceMode.Day320X240Speego),
                     new amResource(3503, amResourceMode.Night320X240),
                     new amResource(4015, amResourceMode.Night320X240Speego),
                     new amResource(6503, amResourceMode.Day240X320),
                     new amResource(8503, amResourceMode.Night240X320),
                     new amResource(21503, amResourceMode.Day800X480),
                     new amResource(1503, amResourceMode.Day480x272),
                     new amResource(3503, amResourceMode.Night480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1504,  amResourceMode.Day320X240),
                     new amResource(3717, amResourceMode.Day320X240Speego),
                     new amResource(3504, amResourceMode.Night320X240),
                     new amResource(4016, amResourceMode.Night320X240Speego),
                     new amResource(6504, amResourceMode.Day240X320),
                     new amResource(8504, amResourceMode.Night240X320),
                     new amResource(21504, amResourceMode.Day800X480),
                     new amResource(1504, amResourceMode.Day480x272),
                     new amResource(3504, amResourceMode.Night480x272)),
               // FTP(실행) 배터리매퍼 이미지
               new amResourceBitmap(
                     new amResource(1505,  amResourceMode.Day320X240),
                     new amResource(3725, amResourceMode.Day320X240Speego),
                     new amResource(3505, amResourceMode.Night320X240),
                     new amResource(4017, amResourceMode.Night320X240Speego),
                     new amResource(21505, amResourceMode.Day800X480),                
                     new amResource(1759, amResourceMode.Day480x272),
                     new amResource(1913, amResourceMode.Night480x272)),
               // FTP(실행) 배터리매퍼 이미지
               new amResourceBitmap(
                     new amResource(1506,  amResourceMode.Day320X240),
                     new amResource(3726, amResourceMode.Day320X240Speego),
                     new amResource(3506, amResourceMode.Night320X240),
                     new amResource(4018, amResourceMode.Night320X240Speego),
                     new amResource(21506, amResourceMode.Day800X480),                
                     new amResource(1760, amResourceMode.Day480x272),
                     new amResource(1914, amResourceMode.Night480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1507,  amResourceMode.Day320X240),
                     new amResource(3748, amResourceMode.Day320X240Speego),
                     new amResource(3507, amResourceMode.Night320X240),
                     new amResource(4019, amResourceMode.Night320X240Speego),
                     new amResource(21507, amResourceMode.Day800X480),                
                     new amResource(1761, amResourceMode.Day480x272),
                     new amResource(1915, amResourceMode.Night480x272)),
               // FTP(실행) pp40 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1508,  amResourceMode.Day320X240),
                     new amResource(3749, amResourceMode.Day320X240Speego),
                     new amResource(3508, amResourceMode.Night320X240),
                     new amResource(4020, amResourceMode.Night320X240Speego),
                     new amResource(21508, amResourceMode.Day800X480),                
                     new amResource(1762, amResourceMode.Day480x272),
                     new amResource(1916, amResourceMode.Night480x272)),
               // FTP(실행) Zenritix 배터리이미지...3649
               new amResourceBitmap(
                     new amResource(1509,  amResourceMode.Day320X240),
                     new amResource(3750, amResourceMode.Day320X240Speego)),
               // FTP(실행) ZENRITIX...3650
               new amResourceBitmap(
                     new amResource(1510,  amResourceMode.Day320X240),
                     new amResource(3751, amResourceMode.Day320X240Speego)),
               // FTP(실행) Maker...3651
               new amResourceBitmap(
                     new amResource(1511,  amResourceMode.Day320X240),
                     new amResource(3753, amResourceMode.Day320X240Speego),
                     new amResource(1763,amResourceMode.Day480x272)),
               // FTP(실행) Maker...3652
               new amResourceBitmap(
                     new amResource(1512,  amResourceMode.Day320X240),
                     new amResource(3754, amResourceMode.Day320X240Speego),
                     new amResource(1764,amResourceMode.Day480x272)),
               // FTP(실행) zenritix 배터리이미지...3653
               new amResourceBitmap(
                     new amResource(1513,  amResourceMode.Day320X240),
                     new amResource(3755, amResourceMode.Day320X240Speego),
                     new amResource(1765,amResourceMode.Day480x272)),
               // FTP(실행) pp40 배터리이미지...3654
               new amResourceBitmap(
                     new amResource(1514,  amResourceMode.Day320X240),
                     new amResource(3756, amResourceMode.Day320X240Speego)),
               // FTP(실행) 배터리이미지...3655
               new amResourceBitmap(
                     new amResource(1515,  amResourceMode.Day320X240),
                     new amResource(3757, amResourceMode.Day320X240Speego)),
               // FTP(실행) battery-mapper...3656
               new amResourceBitmap(
                     new amResource(1516,  amResourceMode.Day320X240),
                     new amResource(3758, amResourceMode.Day320X240Speego)),
               // FTP(실행) '대' ...3657
               new amResourceBitmap(
                     new amResource(1517,  amResourceMode.Day320X240),
                     new amResource(3759, amResourceMode.Day320X240Speego),
                     new amResource(1766,amResourceMode.Day480x272)),
               // FTP(실행) 'Energy Library for Battery Control Project'
               new amResourceBitmap(
                     new amResource(1518,  amResourceMode.Day320X240),
                     new amResource(3760, amResourceMode.Day320X240Speego),
                     new amResource(1767,amResourceMode.Day480x272)),
               // FTP(실행) '구동 배터리'
               new amResourceBitmap(
                     new amResource(1519,  amResourceMode.Day320X240),
                     new amResource(3761, amResourceMode.Day320X240Speego),
                     new amResource(1768,  amResourceMode.Day480x272)),
               // FTP(실행) '수신기'
               new amResourceBitmap(
                     new amResource(1520,  amResourceMode.Day320X240),
                     new amResource(3762, amResourceMode.Day320X240Speego),
                     new amResource(1769,amResourceMode.Day480x272)),
               // FTP(실행) '정'
               new amResourceBitmap(
                     new amResource(1521,  amResourceMode.Day320X240),
                     new amResource(3763, amResourceMode.Day320X240Speego),
                     new amResource(1770,amResourceMode.Day480x272)),
               // FTP(실행) '전'
               new amResourceBitmap(
                     new amResource(1522,  amResourceMode.Day320X240),
                     new amResource(3764, amResourceMode.Day320X240Speego),
                     new amResource(1771,amResourceMode.Day480x272)),
               // FPT(실행) 고도계에서 높이산출거리
               new amResourceBitmap(
                     new amResource(1523,  amResourceMode.Day320X240),
                     new amResource(3765, amResourceMode.Day320X240Speego),
                     new amResource(3523, amResourceMode.Night320X240),
                     new amResource(4021, amResourceMode.Night320X240Speego),
                     new amResource(6523, amResourceMode.Day240X320),
                     new amResource(8523, amResourceMode.Night240X320),
                     new amResource(21523, amResourceMode.Day800X480),
                     new amResource(1772,amResourceMode.Day480x272),
                     new amResource(1917, amResourceMode.Night480x272)),
               // FTP(실행) 기압계에서 1hPa=고도로부터
               new amResourceBitmap(
                     new amResource(1524,  amResourceMode.Day320X240),
                     new amResource(3766, amResourceMode.Day320X240Speego),
                     new amResource(3524, amResourceMode.Night320X240),
                     new amResource(4022, amResourceMode.Night320X240Speego),
                     new amResource(6524, amResourceMode.Day240X320),
                     new amResource(8524, amResourceMode.Night240X320),
                     new amResource(21524, amResourceMode.Day800X480),
                     new amResource(1773,amResourceMode.Day480x272),
                     new amResource(1918, amResourceMode.Night480x272)),
               // FTP(실행) 눈높이수심
               new amResourceBitmap(
                     new amResource(1525,  amResourceMode.Day320X240),
                     new amResource(3769, amResourceMode.Day320X240Speego),
                     new amResource(3525, amResourceMode.Night320X240),
                     new amResource(4023, amResourceMode.Night320X240Speego),
                     new amResource(6525, amResourceMode.Day240X320),
                     new amResource(8525, amResourceMode.Night240X320),
                     new amResource(21525, amResourceMode.Day800X480),
                     new amResource(1525, amResourceMode.Day480x272),
                     new amResource(3525, amResourceMode.Night480x272)),
               // FTP(실행) ∠방위
               new amResourceBitmap(
                     new amResource(1526,  amResourceMode.Day320X240),
                     new amResource(3770, amResourceMode.Day320X240Speego),
                     new amResource(3526, amResourceMode.Night320X240),
                     new amResource(4024, amResourceMode.Night320X240Speego),
                     new amResource(6526, amResourceMode.Day240X320),
                     new amResource(8526, amResourceMode.Night240X320),
                     new amResource(21526, amResourceMode.Day800X480),
                     new amResource(1526, amResourceMode.Day480x272),
                     new amResource(3526, amResourceMode.Night480x272)),
               // FTP(실행) '수평도'
               new amResourceBitmap(
                     new amResource(1527,  amResourceMode.Day320X240),
                     new amResource(3794, amResourceMode.Day320X240Speego),
                     new amResource(6527, amResourceMode.Day240X320),
                     new amResource(1774,amResourceMode.Day480x272)),
               // FTP(실행) '좌표'
               new amResourceBitmap(
                     new amResource(1528,  amResourceMode.Day320X240),
                     new amResource(3795, amResourceMode.Day320X240Speego),
                     new amResource(6528, amResourceMode.Day240X320),
                     new amResource(1775,amResourceMode.Day480x272)),
               // FTP(실행) '특이사항'
               new amResourceBitmap(
                     new amResource(1529,  amResourceMode.Day320X240),
                     new amResource(3803, amResourceMode.Day320X240Speego),
                     new amResource(6529, amResourceMode.Day240X320),
                     new amResource(1776,amResourceMode.Day480x272)),
               // FTP(실행) 측위기관
               new amResourceBitmap(
                     new amResource(1530,  amResourceMode.Day320X240),
                     new amResource(3804, amResourceMode.Day320X240Speego),
                     new amResource(6530, amResourceMode.Day240X320),
                     new amResource(1777,amResourceMode.Day480x272)),
               // FTP(실행) 배터리 이미지...3809
               new amResourceBitmap(
                     new amResource(1531,  amResourceMode.Day320X240),
                     new amResource(3811, amResourceMode.Day320X240Speego),
                     new amResource(3531, amResourceMode.Night320X240),
                     new amResource(4025, amResourceMode.Night320X240Speego),
                     new amResource(21531, amResourceMode.Day800X480),
                     new amResource(1778, amResourceMode.Day480x272),
                     new amResource(1919, amResourceMode.Night480x272)),
               // FTP(실행) 배터리 이미지...3813
               new amResourceBitmap(
                     new amResource(1532,  amResourceMode.Day320X240),
                     new amResource(3812, amResourceMode.Day320X240Speego),
                     new amResource(3532, amResourceMode.Night320X240),
                     new amResource(4026, amResourceMode.Night320X240Speego),
                     new amResource(21532, amResourceMode.Day800X480),                
                     new amResource(1779, amResourceMode.Day480x272),
                     new amResource(1920, amResourceMode.Night480x272)),
               // FTP(실행) 배터리 이미지...3814
               new amResourceBitmap(
                     new amResource(1533,  amResourceMode.Day320X240),
                     new amResource(3825, amResourceMode.Day320X240Speego),
                     new amResource(3533, amResourceMode.Night320X240),
                     new amResource(4030, amResourceMode.Night320X240Speego),
                     new amResource(21533, amResourceMode.Day800X480),                
                     new amResource(1780, amResourceMode.Day480x272),
                     new amResource(1922, amResourceMode.Night480x272)),
               // FTP(실행) 배터리 이미지...3815
               new amResourceBitmap(
                     new amResource(1534,  amResourceMode.Day320X240),
                     new amResource(3826, amResourceMode.Day320X240Speego),
                     new amResource(3534, amResourceMode.Night320X240),
                     new amResource(4031, amResourceMode.Night320X240Speego),
                     new amResource(21534, amResourceMode.Day800X480),                
                     new amResource(1781, amResourceMode.Day480x272),
                     new amResource(1923, amResourceMode.Night480x272)),
               // FTP(실행) 배터리 이미지...3816
               new amResourceBitmap(
                     new amResource(1535,  amResourceMode.Day320X240),
                     new amResource(3827, amResourceMode.Day320X240Speego),
                     new amResource(3535, amResourceMode.Night320X240),
                     new amResource(4032, amResourceMode.Night320X240Speego),
                     new amResource(6535,  amResourceMode.Day240X320),
                     new amResource(8535,  amResourceMode.Night240X320),
                     new amResource(11535, amResourceMode.Day240X240),
                     new amResource(13535,  amResourceMode.Night240X240),
                     new amResource(21535, amResourceMode.Day800X480),
                     new amResource(1782, amResourceMode.Day480x272),  
                     new amResource(1924, amResourceMode.Night480x272)),
               // FTP(실행) 배터리 이미지...3817
               new amResourceBitmap(
                     new amResource(1536,  amResourceMode.Day320X240),
                     new amResource(3828, amResourceMode.Day320X240Speego),
                     new amResource(3536, amResourceMode.Night320X240),
                     new amResource(4033, amResourceMode.Night320X240Speego),
                     new amResource(6536,  amResourceMode.Day240X320),
                     new amResource(8536,  amResourceMode.Night240X320),
                     new amResource(11536, amResourceMode.Day240X240),
                     new amResource(13536,  amResourceMode.Night240X240),
                     new amResource(21536, amResourceMode.Day800X480), 
                     new amResource(1783, amResourceMode.Day480x272),
                     new amResource(1925, amResourceMode.Night480x272)),
               // FTP(실행) 배터리 이미지...3818
               new amResourceBitmap(
                     new amResource(1537,  amResourceMode.Day320X240),
                     new amResource(3882, amResourceMode.Day320X240Speego),
                     new amResource(3537, amResourceMode.Night320X240),
                     new amResource(4034, amResourceMode.Night320X240Speego),
                     new amResource(21537, amResourceMode.Day800X480),                
                     new amResource(1784, amResourceMode.Day480x272),
                     new amResource(1926, amResourceMode.Night480x272)),
               // FTP(실행) 배터리 이미지...3819
               new amResourceBitmap(
                     new amResource(1538,  amResourceMode.Day320X240),
                     new amResource(3883, amResourceMode.Day320X240Speego),
                     new amResource(3538, amResourceMode.Night320X240),
                     new amResource(4035, amResourceMode.Night320X240Speego),
                     new amResource(21538, amResourceMode.Day800X480),                
                     new amResource(1785, amResourceMode.Day480x272),
                     new amResource(1927, amResourceMode.Night480x272)),
               // FTP(실행) 버튼(대기모드)...3820
               new amResourceBitmap(
                     new amResource(1539,  amResourceMode.Day320X240),
                     new amResource(3888, amResourceMode.Day320X240Speego),
                     new amResource(1786, amResourceMode.Day480x272)),
               // FTP(실행) 버튼(정)...3825
               new amResourceBitmap(
                     new amResource(1540,  amResourceMode.Day320X240),
                     new amResource(3889, amResourceMode.Day320X240Speego),
                     new amResource(1787, amResourceMode.Day480x272)),
               // FTP(실행) 버튼(전)...3826
               new amResourceBitmap(
                     new amResource(1541,  amResourceMode.Day320X240),
                     new amResource(3890, amResourceMode.Day320X240Speego),
                     new amResource(1788,amResourceMode.Day480x272)),
               // FTP(실행) 버튼(대기)...3827
               new amResourceBitmap(
                     new amResource(1542,  amResourceMode.Day320X240),
                     new amResource(3891, amResourceMode.Day320X240Speego),
                     new amResource(1789,amResourceMode.Day480x272)),
               // FTP(실행) 버튼(고도계)...3828
               new amResourceBitmap(
                     new amResource(1543,  amResourceMode.Day320X240),
                     new amResource(3892, amResourceMode.Day320X240Speego),
                     new amResource(1790,amResourceMode.Day480x272)),
               // FTP(실행) 버튼(기압계)...3879
               new amResourceBitmap(
                     new amResource(1544,  amResourceMode.Day320X240),
                     new amResource(3893, amResourceMode.Day320X240Speego),
                     new amResource(1791, amResourceMode.Day480x272)),
               // FTP(실행) Visa(도보)...3894
               new amResourceBitmap(
                     new amResource(1545,  amResourceMode.Day320X240),
                     new amResource(3900, amResourceMode.Day320X240Speego),
                     new amResource(5004, amResourceMode.Day240X320),
                     new amResource(11545,amResourceMode.Day240X240),
                     new amResource(1792,amResourceMode.Day480x272)),
               // FTP(실행)  ?...3915
               new amResourceBitmap(
                     new amResource(1546,  amResourceMode.Day320X240),
                     new amResource(3901, amResourceMode.Day320X240Speego),
                     new amResource(5005, amResourceMode.Day240X320),
                     new amResource(11546, amResourceMode.Day240X240),
                     new amResource(1793,amResourceMode.Day480x272)),
               // FTP(실행)  R-남북통행...3922
               new amResourceBitmap(
                     new amResource(1547,  amResourceMode.Day320X240),
                     new amResource(1547, amResourceMode.Day480x272)),
               // FTP(실행)  ?...3923
               new amResourceBitmap(
                     new amResource(1548,  amResourceMode.Day320X240),
                     new amResource(1548, amResourceMode.Day480x272)),
               // FTP(실행)  ?...3924
               new amResourceBitmap(
                     new amResource(1549,  amResourceMode.Day320X240),
                     new amResource(1549, amResourceMode.Day480x272)),
               // FTP(실행)  ?...3925
               new amResourceBitmap(
                     new amResource(1550,  amResourceMode.Day320X240),
                     new amResource(1550, amResourceMode.Day480x272)),
               // FTP(실행)  ?...3926
               new amResourceBitmap(
                     new amResource(1551,  amResourceMode.Day320X240),
                     new amResource(1551, amResourceMode.Day480x272)),
               // FTP(실행)  1289(←↔→××)
               new amResourceBitmap(
                     new amResource(1552,  amResourceMode.Day320X240),
                     new amResource(1552, amResourceMode.Day480x272)),
               // FTP(실행)  시스템버저 소움...3276
               new amResourceBitmap(
                     new amResource(1553,  amResourceMode.Day320X240),
                     new amResource(1553, amResourceMode.Day480x272)),
               // FTP(실행)  경로이탈,회전시 정보표시?...3908
               new amResourceBitmap(
                     new amResource(1554,  amResourceMode.Day320X240),
                     new amResource(1554, amResourceMode.Day480x272)),
               // FTP(실행)  가마미터...3361
               new amResourceBitmap(
                     new amResource(1555,  amResourceMode.Day320X240),
                     new amResource(1555, amResourceMode.Day480x272)),
               // FTP(실행)  도형대리점...3362
               new amResourceBitmap(
                     new amResource(1556,  amResourceMode.Day320X240),
                     new amResource(1556, amResourceMode.Day480x272)),
               // FTP(실행)  FMS정보...3873
               new amResourceBitmap(
                     new amResource(1557,  amResourceMode.Day320X240),
                     new amResource(1557, amResourceMode.Day480x272)),
               // FTP(실행) GPS-Open
               new amResourceBitmap(1558),
               // FTP(실행) 위치정보 출력
               new amResourceBitmap(
                     new amResource(1559,  amResourceMode.Day320X240),
                     new amResource(3559, amResourceMode.Night320X240),
                     new amResource(1559, amResourceMode.Day480x272),
                     new amResource(3559, amResourceMode.Night480x272)),
               // FTP(실행)  APP정보...3875
               new amResourceBitmap(
                     new amResource(1560,  amResourceMode.Day320X240),
                     new amResource(3560, amResourceMode.Night320X240),
                     new amResource(1560, amResourceMode.Day480x272),
                     new amResource(3560, amResourceMode.Night480x272)),
               // FTP(실행)  PP40Assist 출력여부...3555
               new amResourceBitmap(
                     new amResource(1561,  amResourceMode.Day320X240),
                     new amResource(3561, amResourceMode.Night320X240),
                     new amResource(1561, amResourceMode.Day480x272),
                     new amResource(3561, amResourceMode.Night480x272)),
               // FTP(실행)  지문인식...3555
               new amResourceBitmap(
                     new amResource(1562,  amResourceMode.Day320X240),
                     new amResource(3562, amResourceMode.Night320X240),
                     new amResource(1562, amResourceMode.Day480x272),
                     new amResource(3562, amResourceMode.Night480x272)),
               new amResourceBitmap(
                     new amResource(1566,  amResourceMode.Day320X240),
                     new amResource(3679, amResourceMode.Day320X240Speego),
                     new amResource(3566, amResourceMode.Night320X240), 
                     new amResource(4004, amResourceMode.Night320X240Speego),
                     new amResource(6566, amResourceMode.Day240X320),
                     new amResource(8566, amResourceMode.Night240X320),
                     new amResource(21566, amResourceMode.Day800X480),
                     new amResource(1796, amResourceMode.Day480x272),
                     new amResource(1904, amResourceMode.Night480x272)),
               // FTP(실행) 도전말상황 경유지
               new amResourceBitmap(
                     new amResource(1188,  amResourceMode.Day320X240),
                     new amResource(3707, amResourceMode.Day320X240Speego),
                     new amResource(6188,  amResourceMode.Day240X320),
                     new amResource(11188,  amResourceMode.Day240X240),
                     new amResource(1797, amResourceMode.Day480x272)),
               //  이벤트 Todalittle... 창뒤...3303
               new amResourceBitmap(
                     new amResource(1102,  amResourceMode.Day320X240),
                     new amResource(3658, amResourceMode.Day320X240Speego),
                     new amResource(5001, amResourceMode.Day240X320),
                     new amResource(10007, amResourceMode.Day240X240),
                     new amResource(1654,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3305
               new amResourceBitmap(
                     new amResource(1103,  amResourceMode.Day320X240),
                     new amResource(3659, amResourceMode.Day320X240Speego),
                     new amResource(5002, amResourceMode.Day240X320),
                     new amResource(10008, amResourceMode.Day240X240),
                     new amResource(1655,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3309
               new amResourceBitmap(
                     new amResource(1104,  amResourceMode.Day320X240),
                     new amResource(3660, amResourceMode.Day320X240Speego),
                     new amResource(5003, amResourceMode.Day240X320),
                     new amResource(10009, amResourceMode.Day240X240),
                     new amResource(1656,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...  창뒤...3303
               new amResourceBitmap(
                     new amResource(1102,  amResourceMode.Day320X240),
                     new amResource(3658, amResourceMode.Day320X240Speego),
                     new amResource(5004, amResourceMode.Day240X320),
                     new amResource(11222, amResourceMode.Day240X240),
                     new amResource(1654,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3305
               new amResourceBitmap(
                     new amResource(1103,  amResourceMode.Day320X240),
                     new amResource(3659, amResourceMode.Day320X240Speego),
                     new amResource(5005, amResourceMode.Day240X320),
                     new amResource(11223, amResourceMode.Day240X240),
                     new amResource(1655,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3309
               new amResourceBitmap(
                     new amResource(1104,  amResourceMode.Day320X240),
                     new amResource(3660, amResourceMode.Day320X240Speego),
                     new amResource(5006, amResourceMode.Day240X320),
                     new amResource(11224, amResourceMode.Day240X240),
                     new amResource(1656,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...  창뒤...3303
               new amResourceBitmap(
                     new amResource(1064,  amResourceMode.Day320X240),
                     new amResource(3630, amResourceMode.Day320X240Speego),
                     new amResource(6064, amResourceMode.Day240X320),
                     new amResource(10001, amResourceMode.Day240X240),
                     new amResource(1630,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3305
               new amResourceBitmap(
                     new amResource(1065,  amResourceMode.Day320X240),
                     new amResource(3631, amResourceMode.Day320X240Speego),
                     new amResource(6065, amResourceMode.Day240X320),
                     new amResource(10002, amResourceMode.Day240X240),
                     new amResource(1631,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3309
               new amResourceBitmap(
                     new amResource(1066,  amResourceMode.Day320X240),
                     new amResource(3632, amResourceMode.Day320X240Speego),
                     new amResource(6066, amResourceMode.Day240X320),
                     new amResource(10003, amResourceMode.Day240X240),
                     new amResource(1632,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3921
               new amResourceBitmap(
                     new amResource(1165,  amResourceMode.Day320X240),
                     new amResource(3704, amResourceMode.Day320X240Speego),
                     new amResource(6165, amResourceMode.Day240X320),
                     new amResource(10004, amResourceMode.Day240X240),
                     new amResource(1673,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3923
               new amResourceBitmap(
                     new amResource(1166,  amResourceMode.Day320X240),
                     new amResource(3705, amResourceMode.Day320X240Speego),
                     new amResource(6166, amResourceMode.Day240X320),
                     new amResource(10005, amResourceMode.Day240X240),
                     new amResource(1674,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3927
               new amResourceBitmap(
                     new amResource(1167,  amResourceMode.Day320X240),
                     new amResource(3706, amResourceMode.Day320X240Speego),
                     new amResource(6167, amResourceMode.Day240X320),
                     new amResource(10006, amResourceMode.Day240X240),
                     new amResource(1675,  amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3321
               new amResourceBitmap(
                     new amResource(1567,  amResourceMode.Day320X240),
                     new amResource(1567, amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3322
               new amResourceBitmap(
                     new amResource(1568,  amResourceMode.Day320X240),
                     new amResource(1568, amResourceMode.Day480x272)),
               //  이벤트 Todalittle...3324
               new amResourceBitmap(
                     new amResource(1569,  amResourceMode.Day320X240),
                     new amResource(1569, amResourceMode.Day480x272)),
               //  월드맵 HUD 1237
               new amResourceBitmap(
                     new amResource(1237,  amResourceMode.Day320X240),
                     new amResource(1237, amResourceMode.Day800X480),
                     new amResource(1237, amResourceMode.Day480x272)),
               //  월드맵 HUD 1238
               new amResourceBitmap(
                     new amResource(1238,  amResourceMode.Day320X240),
                     new amResource(1238, amResourceMode.Day800X480),
                     new amResource(1238, amResourceMode.Day480x272)),
               //  월드맵 HUD 1239
               new amResourceBitmap(
                     new amResource(1239,  amResourceMode.Day320X240),
                     new amResource(1239, amResourceMode.Day800X480),
                     new amResource(1239, amResourceMode.Day480x272)),
               //  월드맵 HUD 1240
               new amResourceBitmap(
                     new amResource(1240,  amResourceMode.Day320X240),
                     new amResource(1240, amResourceMode.Day800X480),
                     new amResource(1240, amResourceMode.Day480x272)),
               //  월드맵 HUD 1241
               new amResourceBitmap(
                     new amResource(1241,  amResourceMode.Day320X240),
                     new amResource(1241, amResourceMode.Day800X480),
                     new amResource(1241, amResourceMode.Day480x272)),
               //  월드맵 HUD 1242
               new amResourceBitmap(
                     new amResource(1242,  amResourceMode.Day320X240),
                     new amResource(1242, amResourceMode.Day800X480),
                     new amResource(1242, amResourceMode.Day480x272)),
               //  월드맵 HUD 1243
               new amResourceBitmap(
                     new amResource(1243,  amResourceMode.Day320X240),
                     new amResource(1243, amResourceMode.Day800X480),
                     new amResource(1243, amResourceMode.Day480x272)),
               //  월드맵 HUD 1244
               new amResourceBitmap(
                     new amResource(1244,  amResourceMode.Day320X240),
                     new amResource(1244, amResourceMode.Day800X480),
                     new amResource(1244, amResourceMode.Day480x272)),
               //  월드맵 HUD 1245
               new amResourceBitmap(
                     new amResource(1245,  amResourceMode.Day320X240),
                     new amResource(1245, amResourceMode.Day800X480),
                     new amResource(1245, amResourceMode.Day480x272)),
               //  월드맵 HUD 1246
               new amResourceBitmap(
                     new amResource(1246,  amResourceMode.Day320X240),
                     new amResource(1246, amResourceMode.Day800X480),
                     new amResource(1246, amResourceMode.Day480x272)),
               //  차량 버튼(이동가버튼바)···1090
               new amResourceBitmap(
                     new amResource(1088,  amResourceMode.Day320X240),
                     new amResource(1088, amResourceMode.Day800X480),
                     new amResource(1088, amResourceMode.Day480x272)),
               //  도보 버튼(이동나버튼바)···1107
               new amResourceBitmap(
                     new amResource(1101,  amResourceMode.Day320X240),
                     new amResource(1101, amResourceMode.Day800X480),
                     new amResource(1101, amResourceMode.Day480x272)),
               //  바탕 1167(정보)
               new amResourceBitmap(
                     new amResource(11145,  amResourceMode.Day240X240),
                     new amResource(1802, amResourceMode.Day480x272)),
               //  바탕 1168(경유지)
               new amResourceBitmap(
                     new amResource(11146,  amResourceMode.Day240X240),
                     new amResource(1803, amResourceMode.Day480x272)),
               //  바탕 1001(목적지)
               new amResourceBitmap(
                     new amResource(30004,  amResourceMode.Day240X240),
                     new amResource(1804, amResourceMode.Day480x272)),
               //  바탕 1002(확장)
               new amResourceBitmap(
                     new amResource(30005,  amResourceMode.Day240X240),
                     new amResource(1805, amResourceMode.Day480x272)),
               //  바탕 1003(단화재단기)
               new amResourceBitmap(
                     new amResource(30006,  amResourceMode.Day240X240),
                     new amResource(1806, amResourceMode.Day480x272)),
               //  바탕 1004(삭제)
               new amResourceBitmap(
                     new amResource(30007,  amResourceMode.Day240X240),
                     new amResource(1807, amResourceMode.Day480x272)),
             };

        /// <summary>
        /// The three-argument Color.FromArgb overload takes red, green and blue and sets alpha to
        /// 255. The result is a fully opaque color with red 255, green 0 and blue 255, shared by
        /// all amBitmap instances.
        /// </summary>
        public static System.Drawing.Color IMAGE_TRANSPARENT_COLOR
            = System.Drawing.Color.FromArgb(255, 0, 255);
        #endregion
    }
}
