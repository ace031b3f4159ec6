<?xml version="1.0" encoding="utf-8"?>
<!-- Form preview, step 1: a form as FormObject2XMLByteArray writes it -> an XHTML page with an XForms
     model (one instance node per question, qN, and per group, gN) and XForms controls.
     Parameters: today (yyyy-MM-dd), now (HH:mm), answersfromfield (label prefix), metaxml
     (<metainfo><views><view name><textblocks><textblock name description value order/>). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns="http://www.w3.org/1999/xhtml" xmlns:xf="http://www.w3.org/2002/xforms"
    xmlns:xsd="http://www.w3.org/2001/XMLSchema">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:param name="today"/>
  <xsl:param name="now"/>
  <xsl:param name="answersfromfield"/>
  <xsl:param name="metaxml" select="/.."/>
  <xsl:key name="question" match="element[@type='question']" use="attribute[@type='id']/expression"/>

  <xsl:template match="/form">
    <html>
      <head>
        <title><xsl:apply-templates select="attribute[@type='label']/expression"/></title>
        <xf:model>
          <xf:instance>
            <data xmlns="">
              <xsl:for-each select=".//element[@type='question']">
                <xsl:element name="q{@id}"><xsl:apply-templates select="attribute[@type='default']/expression" mode="value"/></xsl:element>
              </xsl:for-each>
              <xsl:for-each select=".//element[@type='group']"><xsl:element name="g{@id}"/></xsl:for-each>
            </data>
          </xf:instance>
          <xsl:apply-templates select=".//element" mode="bind"/>
        </xf:model>
      </head>
      <body>
        <h1><xsl:apply-templates select="attribute[@type='label']/expression"/></h1>
        <xsl:apply-templates select="element"/>
      </body>
    </html>
  </xsl:template>

  <!-- text of an expression: plain text, text with fields, a field -->
  <xsl:template match="expression">
    <xsl:value-of select="."/>
  </xsl:template>
  <xsl:template match="expression[@type='textwithfields']">
    <xsl:for-each select="item/expression"><xsl:apply-templates select="."/></xsl:for-each>
  </xsl:template>
  <xsl:template match="expression[@type='field']">
    <xsl:value-of select="concat('[', @set, '.', @name, ']')"/>
  </xsl:template>

  <!-- default answer as an instance value -->
  <xsl:template match="expression" mode="value"><xsl:apply-templates select="."/></xsl:template>
  <xsl:template match="expression[@type='bool' or @type='number']" mode="value"><xsl:value-of select="@value"/></xsl:template>
  <xsl:template match="expression[@type='text_block']" mode="value"><xsl:value-of select="@name"/></xsl:template>
  <xsl:template match="expression[@type='list']" mode="value">
    <xsl:for-each select="item/expression"><xsl:if test="position() &gt; 1"><xsl:text> </xsl:text></xsl:if><xsl:apply-templates select="."/></xsl:for-each>
  </xsl:template>
  <xsl:template match="expression[@type='external']" mode="value">
    <xsl:choose>
      <xsl:when test="../../@answertype = 'time'"><xsl:value-of select="$now"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="$today"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- model item properties -->
  <xsl:template match="element[@type='question']" mode="bind">
    <xf:bind nodeset="q{@id}">
      <xsl:attribute name="type">
        <xsl:choose>
          <xsl:when test="@answertype = 'bool'">xsd:boolean</xsl:when>
          <xsl:when test="@answertype = 'number'">xsd:decimal</xsl:when>
          <xsl:when test="@answertype = 'date'">xsd:date</xsl:when>
          <xsl:when test="@answertype = 'time'">xsd:time</xsl:when>
          <xsl:otherwise>xsd:string</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
      <xsl:if test="attribute[@type='required']"><xsl:attribute name="required">true()</xsl:attribute></xsl:if>
      <xsl:if test="attribute[@type='readonly']/expression/@value = 'true'"><xsl:attribute name="readonly">true()</xsl:attribute></xsl:if>
    </xf:bind>
  </xsl:template>
  <xsl:template match="element[@type='group']" mode="bind">
    <xf:bind nodeset="g{@id}">
      <xsl:for-each select="attribute[@type='show' or @type='shownot']">
        <xsl:attribute name="relevant">
          <xsl:if test="@type = 'shownot'">not</xsl:if>
          <xsl:text>(</xsl:text><xsl:apply-templates select="expression" mode="relevant"/><xsl:text>)</xsl:text>
        </xsl:attribute>
      </xsl:for-each>
    </xf:bind>
  </xsl:template>
  <xsl:template match="element" mode="bind"/>

  <!-- toggle conditions as an XPath over the instance -->
  <xsl:template match="expression[@type='logical']" mode="relevant">
    <xsl:for-each select="operand/expression">
      <xsl:if test="position() &gt; 1"><xsl:value-of select="concat(' ', translate(../../@value, 'ANDOR', 'andor'), ' ')"/></xsl:if>
      <xsl:text>(</xsl:text><xsl:apply-templates select="." mode="relevant"/><xsl:text>)</xsl:text>
    </xsl:for-each>
  </xsl:template>
  <xsl:template match="expression[@type='operation']" mode="relevant">
    <xsl:variable name="ref" select="concat('../q', key('question', operand[@type='lhs']/expression/@value)/@id)"/>
    <xsl:variable name="rhs" select="operand[@type='rhs']/expression"/>
    <xsl:choose>
      <xsl:when test="@value = 'IN'">
        <xsl:for-each select="$rhs/item/expression">
          <xsl:if test="position() &gt; 1"> or </xsl:if>
          <xsl:value-of select="concat($ref, ' = ', &quot;'&quot;, ., &quot;'&quot;)"/>
        </xsl:for-each>
      </xsl:when>
      <xsl:when test="@value = 'CONTAINS'">
        <xsl:value-of select="concat('contains(', $ref, ', ', &quot;'&quot;, $rhs, &quot;')&quot;)"/>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="concat($ref, ' ')"/>
        <xsl:choose>
          <xsl:when test="@value = '&lt;&gt;'">!=</xsl:when>
          <xsl:otherwise><xsl:value-of select="@value"/></xsl:otherwise>
        </xsl:choose>
        <xsl:text> </xsl:text>
        <xsl:choose>
          <xsl:when test="$rhs/@type = 'number'"><xsl:value-of select="$rhs/@value"/></xsl:when>
          <xsl:when test="$rhs/@type = 'bool'"><xsl:value-of select="concat(&quot;'&quot;, $rhs/@value, &quot;'&quot;)"/></xsl:when>
          <xsl:otherwise><xsl:value-of select="concat(&quot;'&quot;, $rhs, &quot;'&quot;)"/></xsl:otherwise>
        </xsl:choose>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- body -->
  <xsl:template match="element[@type='group']">
    <xf:group ref="g{@id}">
      <xf:label><xsl:apply-templates select="attribute[@type='label']/expression"/></xf:label>
      <xsl:apply-templates select="element"/>
    </xf:group>
  </xsl:template>

  <xsl:template match="element[@type='textblock']">
    <p class="text"><xsl:apply-templates select="attribute[@type='label']/expression"/></p>
  </xsl:template>

  <xsl:template match="element[@type='question']">
    <xsl:variable name="view" select="attribute[@type='view']/expression"/>
    <xsl:choose>
      <xsl:when test="$view">
        <xf:select ref="q{@id}" appearance="paragraphs">
          <xsl:call-template name="label"/>
          <xsl:for-each select="$metaxml/metainfo/views/view[@name = $view or @name = substring-after($view, '.')]/textblocks/textblock">
            <xsl:sort select="@order" data-type="number"/>
            <xf:item><xf:label><xsl:value-of select="@description"/></xf:label><xf:value><xsl:value-of select="@value"/></xf:value></xf:item>
          </xsl:for-each>
        </xf:select>
      </xsl:when>
      <xsl:when test="attribute[@type='values' or @type='valuesfromfield']">
        <xsl:variable name="name">
          <xsl:choose>
            <xsl:when test="attribute[@type='multiselect']">xf:select</xsl:when>
            <xsl:otherwise>xf:select1</xsl:otherwise>
          </xsl:choose>
        </xsl:variable>
        <xsl:element name="{$name}">
          <xsl:attribute name="ref">q<xsl:value-of select="@id"/></xsl:attribute>
          <xsl:attribute name="appearance"><xsl:choose><xsl:when test="attribute[@type='radiobuttons']">full</xsl:when><xsl:otherwise>minimal</xsl:otherwise></xsl:choose></xsl:attribute>
          <xsl:call-template name="label"/>
          <xsl:for-each select="attribute[@type='values']/expression/item/expression">
            <xf:item><xf:label><xsl:apply-templates select="."/></xf:label><xf:value><xsl:apply-templates select="."/></xf:value></xf:item>
          </xsl:for-each>
          <xsl:for-each select="attribute[@type='valuesfromfield']/expression">
            <xf:item><xf:label><xsl:value-of select="$answersfromfield"/><xsl:apply-templates select="."/></xf:label><xf:value/></xf:item>
          </xsl:for-each>
        </xsl:element>
      </xsl:when>
      <xsl:when test="attribute[@type='text_block']">
        <xf:textarea ref="q{@id}"><xsl:call-template name="label"/></xf:textarea>
      </xsl:when>
      <xsl:otherwise>
        <xf:input ref="q{@id}"><xsl:call-template name="label"/></xf:input>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="label">
    <xf:label><xsl:apply-templates select="attribute[@type='label']/expression"/></xf:label>
    <xsl:for-each select="attribute[@type='helptext']/expression"><xf:hint><xsl:apply-templates select="."/></xf:hint></xsl:for-each>
    <xsl:for-each select="attribute[@type='errormessage']/expression"><xf:alert><xsl:apply-templates select="."/></xf:alert></xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
